// Stand-in for the Unity engine's player: the application state, the Resources folder and the
// engine's own loop, which a host program (the example) and the tests drive in Unity's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get; internal set; }

        public static event Action quitting;

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        internal static void RaiseQuitting() => quitting?.Invoke();
    }

    public static class Resources
    {
        private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { ContractResolver = new SerializedFieldsResolver() };

        /// <summary>
        /// Reads Resources/&lt;path&gt;.json beside the running program into a new instance; null
        /// when there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }

            T asset = Activator.CreateInstance<T>();
            JsonConvert.PopulateObject(File.ReadAllText(file), asset, s_Settings);
            return asset;
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.s_Live.OfType<T>().ToArray();

        /// <summary>
        /// Unity's rules: public and [SerializeField] fields, no properties; a [SerializeReference]
        /// field names its concrete type in "$type".
        /// </summary>
        private sealed class SerializedFieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(field => field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    .Cast<MemberInfo>()
                    .ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                if (member.IsDefined(typeof(SerializeReference)))
                {
                    property.TypeNameHandling = TypeNameHandling.Auto;
                }
                return property;
            }
        }
    }

    /// <summary>
    /// The engine's loop: start (the [RuntimeInitializeOnLoadMethod] methods), frames and quit.
    /// </summary>
    public static class EngineLoop
    {
        /// <summary>
        /// Runs the [RuntimeInitializeOnLoadMethod] methods of the script assemblies beside the
        /// program (those built against UnityEngine) in Unity's order.
        /// </summary>
        public static void Start()
        {
            Application.isPlaying = true;
            var methods = ScriptAssemblies()
                .SelectMany(assembly => assembly.GetTypes())
                .SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Select(method => (method, attribute: method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()))
                .Where(entry => entry.attribute != null)
                .OrderBy(entry => entry.attribute.loadType)
                .ToList();
            foreach (var (method, _) in methods)
            {
                Call(method, null);
            }
        }

        /// <summary>
        /// Start once before a behaviour's first Update, Update while enabled, then the destroys
        /// requested during the frame.
        /// </summary>
        public static void RunFrame()
        {
            List<MonoBehaviour> behaviours = Object.s_Live.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b != null && b.enabled && !b.m_Started))
            {
                behaviour.m_Started = true;
                SendMessage(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b != null && b.enabled && b.m_Started))
            {
                SendMessage(behaviour, "Update");
            }
            DestroyPending();
        }

        /// <summary>
        /// Raises Application.quitting, then destroys every object left.
        /// </summary>
        public static void Quit()
        {
            Application.RaiseQuitting();
            DestroyPending();
            foreach (Object obj in Object.s_Live.ToList())
            {
                obj.DestroyNow();
            }
            Application.isPlaying = false;
        }

        internal static void SendMessage(Object target, string message)
        {
            Call(target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes), target);
        }

        /// <summary>
        /// An exception thrown by a script is logged, and the engine goes on, as Unity does.
        /// </summary>
        private static void Call(MethodInfo method, object target)
        {
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static void DestroyPending()
        {
            while (Object.s_PendingDestroy.Count > 0)
            {
                Object obj = Object.s_PendingDestroy[0];
                Object.s_PendingDestroy.RemoveAt(0);
                obj.DestroyNow();
            }
        }

        private static IEnumerable<Assembly> ScriptAssemblies()
        {
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                if (assembly.GetReferencedAssemblies().Any(reference => reference.Name == "UnityEngine"))
                {
                    yield return assembly;
                }
            }
        }
    }
}
