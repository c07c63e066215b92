/*
 * Wraps a serialized ConfigurationData in a ScriptableObject so it can serve as an
 * IConfigurationProvider, with each provider property reading straight from that embedded object.
 * A static accessor loads one shared asset from Resources on first use and caches it for later
 * calls.
 */
using System.Collections.Generic;
using Alrenia.Configuration.Initialization;
using Alrenia.Usdk;
using UnityEngine;

namespace Alrenia.Configuration
{
    public class AlreniaConfigurationDataAsset : ScriptableObject, IConfigurationProvider
    {
        [SerializeField] public ConfigurationData configurationData = new ConfigurationData();

        public bool AutoConfigure => configurationData.AutoConfigure;
        public IInitializationConfigProvider InitializationConfigProvider => configurationData.InitializationConfigProvider;
        public LogLevel LogLevel => configurationData.LogLevel;
        public string ContentPath => configurationData.ContentPath;
        public IReadOnlyList<string> PreloadedPackages => configurationData.PreloadedPackages;
        public IReadOnlyDictionary<string, IReadOnlyList<string>> VoicesDependencies => configurationData.VoicesDependencies;
        public string DefaultVoiceName => configurationData.m_DefaultVoiceName;
        public bool AutoEnableBelleliaProcessing => configurationData.m_AutoEnableBelleliaProcessing;
        public Alrenia.Usdk.ThreadPriority AiThreadPriority => configurationData.m_AiThreadPriority;

        static AlreniaConfigurationDataAsset s_Instance;
        
        /// <summary>
        /// Resources.Load looks for an asset named after this class inside any Resources folder. If
        /// none exists it returns null, the cache stays null, and each later call tries the load
        /// again.
        /// </summary>
        public static AlreniaConfigurationDataAsset Instance()
        {
            if (s_Instance != null)
            {
                return s_Instance;
            }
            
            s_Instance = Resources.Load<AlreniaConfigurationDataAsset>(nameof(AlreniaConfigurationDataAsset));
            
            return s_Instance;
        }
    }
}
