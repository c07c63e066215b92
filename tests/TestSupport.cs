using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Alrenia.Configuration;
using Alrenia.Internal;
using Alrenia.Usdk;
using UnityEngine;
using Xunit;

// The tests share one process-wide singleton, engine and engine loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alrenia.Tests
{
    /// <summary>
    /// Each test starts with no singleton and no engine session, with the Unity log captured, and
    /// leaves nothing behind.
    /// </summary>
    public abstract class AlreniaTest : IDisposable
    {
        internal const string ROBOT_PACKAGE =
            "voice Robot high 1\n" +
            "param pitch Slider 0 0 -12 12 st\n" +
            "param style List 0 0 0 2 - keys metal,tin,glass\n" +
            "param echo Toggle 1 0 0 1 -\n" +
            "resource robot.model 2048\n";

        internal const string WHISPER_PACKAGE = "voice Whisper high 0\nresource whisper.model 512\n";

        internal static readonly string CONFIGURATION_ASSET_PATH = Path.Combine(AppContext.BaseDirectory, "Resources", "AlreniaConfigurationDataAsset.json");

        protected readonly StringWriter m_Log = new StringWriter();
        private readonly TextWriter m_Console = Console.Out;
        private readonly string m_Folder = Directory.CreateTempSubdirectory("alrenia").FullName;

        protected AlreniaTest()
        {
            Console.SetOut(m_Log);
        }

        public void Dispose()
        {
            AlreniaUnity.ExplicitDestroy();
            EngineLoop.Quit();
            CoreApi.DestroySDK();
            if (File.Exists(CONFIGURATION_ASSET_PATH))
            {
                File.Delete(CONFIGURATION_ASSET_PATH);
            }
            Console.SetOut(m_Console);
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// The engine stand-in's test-only export: the session as it stands after a passed licence
        /// check.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        protected static extern void vcmdStandInOpenSessionForTests();

        /// <summary>
        /// A game's explicit start, then the session behind the licence.
        /// </summary>
        internal static IAlrenia StartBehindLicence(ConfigurationData configuration = null)
        {
            AlreniaUnity.ExplicitInitialize(configuration ?? new ConfigurationData { m_AutoConfigure = true });
            vcmdStandInOpenSessionForTests();
            return AlreniaUnity.Instance;
        }

        /// <summary>
        /// What a passed InitializeSDK does with the configured voice dependencies.
        /// </summary>
        internal static void CacheVoicesDependencies(IAlrenia alrenia)
        {
            typeof(AlreniaSingleton).GetField("m_VoicesDependenciesCache", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(alrenia, alrenia.ConfigurationProvider.VoicesDependencies);
        }

        /// <summary>
        /// The configuration asset that Resources.Load finds beside the program.
        /// </summary>
        protected static void WriteConfigurationAsset(string json)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CONFIGURATION_ASSET_PATH));
            File.WriteAllText(CONFIGURATION_ASSET_PATH, json);
        }

        protected string WritePackage(string name, string content)
        {
            string path = Path.Combine(m_Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        protected string Log => m_Log.ToString();
    }

    internal sealed class TestProcessor : IAudioProcessor
    {
        public int ResignCount;

        public string ProcessorVisualName => "Test processor";

        public void OnResignAudioProcessing() => ResignCount++;
    }
}
