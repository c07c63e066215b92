/*
 * Json.NET maps lowercase JSON keys onto a voice parameter's settings, and [Preserve] keeps the
 * type and its members from being stripped by Unity, since they are reached only through
 * reflection.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Scripting;

namespace Alrenia.DataModel
{
    [JsonObject]
    [Preserve]
    public sealed class VoiceParameterInfo
    {
        /// <summary>
        /// Json.NET needs this public parameterless constructor to create instances during
        /// deserialization.
        /// </summary>
        public VoiceParameterInfo()
        {
        }
        
        public const string NO_UNIT_VALUE = "-";
        
        [JsonProperty("advanced"), Preserve]
        public bool Advanced { get; internal set; }

        /// <summary>
        /// Derived from Value, so it is not serialized. Value 0.5 reads as true, while 0 or -1
        /// reads as false. Setting it writes exactly 1 or 0.
        /// </summary>
        [JsonIgnore, Preserve]
        public bool BoolValue
        {
            get => Value > Mathf.Epsilon;
            internal set => Value = value ? 1 : 0;
        }

        [JsonProperty("default"), Preserve]
        public float Default { get; internal set; }
        
        [JsonProperty("displayNormalized"), Preserve]
        public bool DisplayNormalized { get; internal set; }
        
        [JsonProperty("maxvalue"), Preserve]
        public float MaxValue { get; internal set; }
        
        [JsonProperty("minvalue"), Preserve]
        public float MinValue { get; internal set; }
        
        [JsonProperty("stringValue"), Preserve]
        public string StringValue { get; internal set; }
        
        [JsonProperty("typeController"), Preserve]
        public VoiceParameterControllerType ControllerType { get; internal set; }
        
        /// <summary>
        /// False when Unit is null, empty or the "-" placeholder, so "dB" gives true and "-" gives
        /// false.
        /// </summary>
        [JsonIgnore, Preserve]
        public bool HasUnitValue => !string.IsNullOrEmpty(Unit) && Unit != NO_UNIT_VALUE;
        
        /// <summary>
        /// Json.NET can fill these internal setters because each property carries [JsonProperty].
        /// </summary>
        [JsonProperty("unit"), Preserve]
        public string Unit { get; internal set; }
        
        [JsonProperty("value"), Preserve]
        public float Value { get; internal set; }
        
        [JsonProperty("listOfKeys"), Preserve]
        public IReadOnlyList<string> ListOfKeys { get; internal set; }
    }
}
