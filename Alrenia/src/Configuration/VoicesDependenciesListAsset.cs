/*
 * Holds an editable list of voice names paired with their dependent package names, and turns it
 * into a lookup keyed by voice name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Alrenia.Configuration
{
    [CreateAssetMenu(menuName = "Alrenia/Alrenia Voices Dependencies List", fileName = "AlreniaVoicesDependenciesList")]
    public sealed class VoicesDependenciesListAsset : ScriptableObject
    {
        [Serializable]
        public class VoiceDependencies
        {
            [SerializeField] public string voiceName;
            [SerializeField] public List<string> dependentPackages;
        }

        [SerializeField] public List<VoiceDependencies> voiceDependencies;
        
        /// <summary>
        /// The dictionary is rebuilt on every read. Lists are cast rather than copied. ToDictionary
        /// throws on a duplicate or null voiceName, or if voiceDependencies is null.
        /// </summary>
        public IReadOnlyDictionary<string, IReadOnlyList<string>> VoiceDependenciesAsDictionary =>
            voiceDependencies.ToDictionary(x => x.voiceName, x => (IReadOnlyList<string>)x.dependentPackages);
    }
}
