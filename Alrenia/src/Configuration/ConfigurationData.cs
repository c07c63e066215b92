/*
 * Holds the serializable configuration values and exposes them read-only through
 * IConfigurationProvider, with Unity serializing the public m_ fields directly. The copy
 * constructor does the cloning. Lists are copied into new lists whose elements are shared, and the
 * initialization provider is deep-copied through its own Clone. Equality compares every field,
 * with list fields compared in order, and GetHashCode folds the same fields so equal instances
 * hash alike. The == and != operators settle null cases before deferring to the typed Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Alrenia.Configuration.Attributes;
using Alrenia.Configuration.Initialization;
using Alrenia.Utility;
using Alrenia.Usdk;
using UnityEngine;
using ThreadPriority = Alrenia.Usdk.ThreadPriority;

namespace Alrenia.Configuration
{
    [Serializable]
    public class ConfigurationData : IConfigurationProvider, ICloneable, IEquatable<ConfigurationData>
    {
        [SerializeField]
        public bool m_AutoConfigure;

        public bool AutoConfigure
        {
            get => m_AutoConfigure;
        }

        [SerializeField]
        [DefaultValue(nameof(LogLevel.Info))]
        public EnumString<LogLevel> m_LogLevel = LogLevel.Info;

        [SerializeField]
        [SerializeReference]
        public AbstractInitializationConfigProvider m_InitializationConfigProvider;

        public IInitializationConfigProvider InitializationConfigProvider => m_InitializationConfigProvider;

        public LogLevel LogLevel => m_LogLevel;

        [SerializeField]
        public string m_ContentPath = "Alrenia";

        public string ContentPath => m_ContentPath;

        [SerializeField]
        [StreamingAssetsRelativePath(AllowDirectEditing = false, UseDialogMode = StreamingAssetsRelativePathAttribute.DialogMode.OpenFile, FileFilters = new[] { "Alrenia package", "zvmd" })]
        public List<string> m_PreloadedPackages = new List<string> ();

        [SerializeField]
        public List<VoicesDependenciesListAsset> m_VoicesDependenciesLists = new List<VoicesDependenciesListAsset> { };

        public IReadOnlyList<string> PreloadedPackages => m_PreloadedPackages;

        /// <summary>
        /// Rebuilt on every access. Example: if the first asset maps voice X to [A] and the second
        /// maps X to [B, C], X ends as [B, C], so dependency lists are never merged across assets.
        /// </summary>
        public IReadOnlyDictionary<string, IReadOnlyList<string>> VoicesDependencies =>
            m_VoicesDependenciesLists
                .SelectMany (asset => asset.VoiceDependenciesAsDictionary) // Flatten the list of lists that is the dependencies, labeling each element as a Tuple<string, IReadOnlyList<string>>.
                .GroupBy (kvp => kvp.Key) // Group those elements together by the dictionary key (the name of the voice).
                .ToDictionary (x => x.Key, x => (IReadOnlyList<string>) x.Last().Value.ToList()); // Turn each group into a {k, v}, where k[i] is the voice name, and the v[i] is the list of voices it depends upon. We take the last group[i] because future voice override earlier one.


        [SerializeField]
        public string m_DefaultVoiceName = string.Empty;

        public string DefaultVoiceName => m_DefaultVoiceName;

        [SerializeField]
        public bool m_AutoEnableBelleliaProcessing = true;

        public bool AutoEnableBelleliaProcessing => m_AutoEnableBelleliaProcessing;

        [SerializeField]
        [DefaultValue(nameof(ThreadPriority.Default))]
        public EnumString<ThreadPriority> m_AiThreadPriority = ThreadPriority.Default;

        public ThreadPriority AiThreadPriority => m_AiThreadPriority;

        public ConfigurationData () : base () { }

        /// <summary>
        /// Copy constructor behind Clone. Each list gets a new instance holding the same elements,
        /// so VoicesDependenciesListAsset objects are shared between copies; new string gives
        /// ContentPath a distinct string instance.
        /// </summary>
        public ConfigurationData (ConfigurationData other)
        {
            m_AutoConfigure = other.m_AutoConfigure;
            m_LogLevel = other.m_LogLevel;
            m_ContentPath = new string (other.m_ContentPath);
            m_PreloadedPackages = new List<string> (other.m_PreloadedPackages);
            m_VoicesDependenciesLists = new List<VoicesDependenciesListAsset>(other.m_VoicesDependenciesLists);
            m_DefaultVoiceName = other.m_DefaultVoiceName;
            m_AutoEnableBelleliaProcessing = other.m_AutoEnableBelleliaProcessing;
            m_AiThreadPriority = other.m_AiThreadPriority;

            // A null provider stays null in the copy. Otherwise the copy gets its own clone, cast
            // back because Clone returns object.
            if (other.m_InitializationConfigProvider != null)
            {
                m_InitializationConfigProvider = (AbstractInitializationConfigProvider) other.m_InitializationConfigProvider.Clone ();
            }
        }

        public object Clone ()
        {
            return new ConfigurationData (this);
        }

        public override bool Equals (object other)
        {
            // Both operands are typed object here, so this is reference equality rather than the
            // overloaded operator, and it cannot recurse.
            if (this == other)
            {
                return true;
            }

            if (other is null || !(other is ConfigurationData)) {
                return false;
            }

            // The type check above guarantees the cast succeeds, so the typed Equals receives a
            // non-null instance.
            return Equals (other as ConfigurationData);
        }

        public override int GetHashCode ()
        {
            HashCode hash = new ();
            hash.Add (m_AutoConfigure);
            hash.Add (m_LogLevel);
            hash.Add (m_ContentPath);
            // Each list is folded element by element from seed 0, so order affects the hash,
            // matching the order-sensitive SequenceEqual in Equals. Example: [a, b] and [b, a]
            // normally hash differently.
            hash.Add (m_PreloadedPackages.Aggregate (0, (h, package) => HashCode.Combine (h, package)));
            hash.Add (m_VoicesDependenciesLists.Aggregate (0, (h, asset) => HashCode.Combine (h, asset)));
            hash.Add (m_DefaultVoiceName);
            hash.Add (m_AutoEnableBelleliaProcessing);
            // Hashes through the provider's own GetHashCode override, which every subclass must
            // supply.
            hash.Add (m_InitializationConfigProvider);
            hash.Add (m_AiThreadPriority);

            return hash.ToHashCode ();
        }
        public bool Equals (ConfigurationData other) {
            if (ReferenceEquals (this, other)) {
                return true;
            }

            if (other is null) {
                return false;
            }

            // Because this needs checking before "other" has a null ref exception.
            if (m_InitializationConfigProvider is null && other.m_InitializationConfigProvider is not null)
            {
                return false;
            }

            return
                m_AutoConfigure.Equals (other.m_AutoConfigure) &&
                m_LogLevel.Equals (other.m_LogLevel) &&
                m_ContentPath.Equals (other.m_ContentPath) &&
                m_PreloadedPackages.SequenceEqual (other.m_PreloadedPackages) &&
                m_VoicesDependenciesLists.SequenceEqual (other.m_VoicesDependenciesLists) &&
                m_DefaultVoiceName.Equals (other.m_DefaultVoiceName) &&
                m_AutoEnableBelleliaProcessing.Equals (other.m_AutoEnableBelleliaProcessing) &&
                (m_InitializationConfigProvider is null || m_InitializationConfigProvider.Equals (other.m_InitializationConfigProvider)) &&
                m_AiThreadPriority.Equals(other.m_AiThreadPriority);
        }

        public static bool operator == (ConfigurationData d1, ConfigurationData d2) {
            // Also returns true when both operands are null.
            if (ReferenceEquals (d1, d2))
            {
                return true;
            }

            if (d1 is null)
            {
                return false;
            }

            if (d2 is null)
            {
                return false;
            }

            return d1.Equals (d2);
        }

        public static bool operator != (ConfigurationData d1, ConfigurationData d2) {
            return !(d1 == d2);
        }
    }
}
