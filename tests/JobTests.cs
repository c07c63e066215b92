/*
 * Drives the Alrenia plug-in through the UnityEngine stub's EngineLoop, one xUnit fact per job,
 * and checks return values, buffer contents after in-place processing and the text collected in
 * Log. Each fact works through AlreniaUnity, the IAlrenia facade or the Usdk calls. Most facts
 * first get a licensed instance from StartBehindLicence, or call ExplicitInitialize and then
 * vcmdStandInOpenSessionForTests, and make their session-bound checks after that. The order of
 * calls matters: Object.Destroy is deferred, so objects torn down by ExplicitDestroy or a stray
 * singleton are only gone after the next RunFrame or at Quit. EngineLoop.Start is what reads the
 * configuration asset and creates the instance in Job01.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrenia.Configuration;
using Alrenia.Configuration.Initialization;
using Alrenia.DataModel;
using Alrenia.Internal;
using Alrenia.Internal.Logging;
using Alrenia.Usdk;
using Unity.Services.Bellelia;
using UnityEngine;
using Xunit;

namespace Alrenia.Tests
{
    /// <summary>
    /// One test for each job of shared/JOBS.md, run the way the program joins it.
    /// </summary>
    public class JobTests : AlreniaTest
    {
        /// <summary>
        /// Start alone builds the instance from the asset, and a licence failure is logged as an
        /// error without leaving Instance null; once the asset is deleted, Start only warns and
        /// creates nothing.
        /// </summary>
        [Fact]
        public void Job01_AutoStartFromTheConfigurationAsset()
        {
            WriteConfigurationAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TestData", "AlreniaConfigurationDataAsset.json")));
            EngineLoop.Start();
            Assert.NotNull(AlreniaUnity.Instance);
            Assert.Contains("[Error] Failed to initialize Alrenia SDK: The licence validation failed. License status: ValidationFailed", Log);
            // Quit destroys every object left, after which Instance must be null.
            EngineLoop.Quit();
            Assert.Null(AlreniaUnity.Instance);

            File.Delete(CONFIGURATION_ASSET_PATH);
            EngineLoop.Start();
            Assert.Null(AlreniaUnity.Instance);
            Assert.Contains("[Warning] Failed to auto-configure Alrenia SDK, cannot locate configuration provider asset", Log);
        }

        [Fact]
        public void Job02_ExplicitStartAndStop()
        {
            // A singleton added on its own, outside ExplicitInitialize, must be gone after the
            // next frame, while the instance ExplicitInitialize made stays; a destroy through
            // Object.Destroy only takes effect at the end of a frame, so the check follows
            // RunFrame.
            AlreniaSingleton stray = new GameObject("stray").AddComponent<AlreniaSingleton>();
            Assert.True(AlreniaUnity.ExplicitInitialize(new ConfigurationData { m_AutoConfigure = true }));
            IAlrenia alrenia = AlreniaUnity.Instance;
            // A second ExplicitInitialize, even with other data, returns false, keeps the first
            // instance and logs that it is already instantiated.
            Assert.False(AlreniaUnity.ExplicitInitialize(new ConfigurationData()));
            Assert.Contains("it is already instantiated", Log);
            vcmdStandInOpenSessionForTests();
            alrenia.MountPackage(WritePackage("robot.pkg", ROBOT_PACKAGE));

            EngineLoop.RunFrame();
            Assert.True(stray == null);
            Assert.Same(alrenia, AlreniaUnity.Instance);
            Assert.Equal(new[] { "Robot" }, alrenia.GetMountedVoicesNames());

            // ExplicitDestroy clears Instance at once, but the emptiness of FindObjectsOfTypeAll
            // is checked only after a frame, when pending destroys have run.
            AlreniaUnity.ExplicitDestroy();
            Assert.Null(AlreniaUnity.Instance);
            EngineLoop.RunFrame();
            Assert.Empty(Resources.FindObjectsOfTypeAll<AlreniaSingleton>());

            AlreniaUnity.ExplicitInitialize(new ConfigurationData());
            EngineLoop.Quit();
            Assert.Null(AlreniaUnity.Instance);
            Assert.Empty(Resources.FindObjectsOfTypeAll<AlreniaSingleton>());
        }

        [Fact]
        public void Job03_FramePumpTurnsPollingOffAtTheFirstError()
        {
            // The frame pump keeps the singleton enabled while the engine answers; after
            // DestroySDK the next Update turns it off, and no log line names UpdateAudioEngine.
            var singleton = (AlreniaSingleton)StartBehindLicence();
            EngineLoop.RunFrame();
            Assert.True(singleton.enabled);

            CoreApi.DestroySDK();
            EngineLoop.RunFrame();
            Assert.False(singleton.enabled);
            Assert.DoesNotContain("UpdateAudioEngine", Log);
        }

        [Fact]
        public void Job04_ContentPathResolvesUnderStreamingAssets()
        {
            // The folder is created under Application.streamingAssetsPath, so the relative name
            // Voices resolves to it.
            string folder = Path.Combine(Application.streamingAssetsPath, "Voices");
            Directory.CreateDirectory(folder);
            AlreniaUnity.ExplicitInitialize(new ConfigurationData());
            IAlrenia alrenia = AlreniaUnity.Instance;

            // Before the licence the engine can't take the path yet, which is no error.
            Assert.True(alrenia.SetContentPath("Voices"));
            vcmdStandInOpenSessionForTests();
            Assert.True(alrenia.SetContentPath("Voices"));
            Assert.Equal(folder, alrenia.ContentPath);
            // A name with no folder behind it and the empty name both return false and leave
            // ContentPath as it was.
            Assert.False(alrenia.SetContentPath("Missing"));
            Assert.False(alrenia.SetContentPath(""));
            Assert.Equal(folder, alrenia.ContentPath);
        }

        [Fact]
        public void Job05_PackageMounting()
        {
            IAlrenia alrenia = StartBehindLicence();
            string robotPath = WritePackage("robot.pkg", ROBOT_PACKAGE);

            // Mounting the same path again returns the same MountedPackageInfo rather than a
            // second record; each record lists its voices and its resources with name and byte
            // size.
            MountedPackageInfo robot = alrenia.MountPackage(robotPath);
            Assert.Equal(new[] { "Robot" }, robot.VoicesNames);
            Assert.Equal(("robot.model", 2048UL), (robot.Resources.Single().name, robot.Resources.Single().size));
            Assert.Equal(MountedPackageInfo.MountType.Explicit, robot.PackageMountType);
            Assert.Same(robot, alrenia.MountPackage(robotPath));

            MountedPackageInfo whisper = alrenia.MountPackage(WritePackage("whisper.pkg", WHISPER_PACKAGE));
            Assert.Equal(new[] { "Whisper" }, whisper.VoicesNames);
            Assert.Same(robot, alrenia.GetMountedPackageInfoByPath(robotPath));
            Assert.Same(whisper, alrenia.GetMountedPackageInfoById(whisper.PackageId));
            // Lists keep mount order: robot comes before whisper for packages, resources and voice
            // names.
            Assert.Equal(new[] { robot, whisper }, alrenia.GetAllMountedPackages());
            Assert.Equal(new[] { "robot.model", "whisper.model" }, alrenia.GetResourcesForAllMountedPackages().Select(r => r.name));
            Assert.Equal(new[] { "Robot", "Whisper" }, alrenia.GetMountedVoicesNames());

            // Unmounting an id a second time returns false, and a lookup by that id then gives
            // null.
            Assert.True(alrenia.UnmountPackage(robot.PackageId));
            Assert.False(alrenia.UnmountPackage(robot.PackageId));
            Assert.Null(alrenia.GetMountedPackageInfoById(robot.PackageId));
            Assert.Equal(new[] { "Whisper" }, alrenia.GetMountedVoicesNames());

            // The facade reference is still usable after ExplicitDestroy, and once the frame has
            // run it reports no mounted packages.
            AlreniaUnity.ExplicitDestroy();
            EngineLoop.RunFrame();
            Assert.Empty(alrenia.GetAllMountedPackages());
        }

        [Fact]
        public void Job06_VoiceLoadingWithDependencies()
        {
            // Each entry ties a voice name to the package paths that LoadVoice mounts for it.
            string robotPath = WritePackage("robot.pkg", ROBOT_PACKAGE);
            string whisperPath = WritePackage("whisper.pkg", WHISPER_PACKAGE);
            var dependencies = ScriptableObject.CreateInstance<VoicesDependenciesListAsset>();
            dependencies.voiceDependencies = new List<VoicesDependenciesListAsset.VoiceDependencies>
            {
                new() { voiceName = "Robot", dependentPackages = new List<string> { robotPath } },
                new() { voiceName = "Whisper", dependentPackages = new List<string> { whisperPath } },
            };
            IAlrenia alrenia = StartBehindLicence(new ConfigurationData { m_AutoConfigure = true, m_VoicesDependenciesLists = { dependencies } });
            CacheVoicesDependencies(alrenia);

            // A package mounted by LoadVoice is marked VoiceDependency, unlike the Explicit mount
            // in Job05.
            Assert.True(alrenia.LoadVoice("Robot"));
            Assert.Equal("Robot", alrenia.CurrentVoiceName);
            Assert.Equal(MountedPackageInfo.MountType.VoiceDependency, alrenia.GetMountedPackageInfoByPath(robotPath).PackageMountType);

            // A package mounted explicitly is neither mounted again nor unmounted for a voice.
            MountedPackageInfo whisper = alrenia.MountPackage(whisperPath);
            Assert.True(alrenia.LoadVoice("Whisper"));
            Assert.Equal("Whisper", alrenia.CurrentVoiceName);
            // Switching to Whisper unmounts the package that was mounted for Robot, so a lookup by
            // its path finds nothing.
            Assert.Null(alrenia.GetMountedPackageInfoByPath(robotPath));
            Assert.Equal(new[] { whisper }, alrenia.GetAllMountedPackages());

            // A round trip back to Robot and on to Whisper again still leaves only the explicitly
            // mounted whisper package; an unknown voice or null returns false.
            Assert.True(alrenia.LoadVoice("Robot"));
            Assert.True(alrenia.LoadVoice("Whisper"));
            Assert.Equal(new[] { whisper }, alrenia.GetAllMountedPackages());
            Assert.False(alrenia.LoadVoice("Unknown"));
            Assert.False(alrenia.LoadVoice(null));
        }

        [Fact]
        public void Job07_VoiceParameters()
        {
            IAlrenia alrenia = StartBehindLicence();
            alrenia.MountPackage(WritePackage("robot.pkg", ROBOT_PACKAGE));
            Assert.Empty(alrenia.GetCurrentVoiceParameters());
            alrenia.LoadVoice("Robot");

            IReadOnlyDictionary<string, VoiceParameterInfo> parameters = alrenia.GetCurrentVoiceParameters();
            // A parameter carries its range, unit and controller type; HasUnitValue is true for
            // the numeric pitch and false for the list parameter style, and BoolValue of a numeric
            // parameter reads false.
            Assert.Equal(new[] { "pitch", "style", "echo" }, parameters.Keys);
            VoiceParameterInfo pitch = parameters["pitch"];
            Assert.Equal((-12f, 12f, "st", VoiceParameterControllerType.Slider), (pitch.MinValue, pitch.MaxValue, pitch.Unit, pitch.ControllerType));
            Assert.True(pitch.HasUnitValue);
            Assert.Equal(new[] { "metal", "tin", "glass" }, parameters["style"].ListOfKeys);
            Assert.Equal("metal", parameters["style"].StringValue);
            Assert.False(parameters["style"].HasUnitValue);
            Assert.True(parameters["echo"].BoolValue);
            Assert.False(pitch.BoolValue);

            // Values outside MinValue to MaxValue are refused: 5 lies in -12 to 12 and is kept, 13
            // does not and returns false. Unknown names read as null.
            Assert.True(alrenia.SetParamValue("pitch", 5));
            Assert.Equal(5f, alrenia.GetParamValue("pitch"));
            Assert.False(alrenia.SetParamValue("pitch", 13));
            Assert.Null(alrenia.GetParamValue("missing"));
            Assert.True(alrenia.SetStringParamValue("style", "tin"));
            Assert.Equal("tin", alrenia.GetStringParamValue("style"));
            // A string value must be one of ListOfKeys (tin is, wood is not), and a string read of
            // the numeric pitch gives null.
            Assert.False(alrenia.SetStringParamValue("style", "wood"));
            Assert.Null(alrenia.GetStringParamValue("pitch"));
        }

        [Fact]
        public void Job08_VoiceState()
        {
            // With a provider that fails the licence check, ExplicitInitialize returns false yet
            // still sets Instance, whose status reads ValidationFailed and whose background-sound
            // query gives null instead of a bool.
            var provider = new DefaultInitializationConfigProvider { m_BundleId = "tests", m_AutoInitializeOnLoad = true };
            Assert.False(AlreniaUnity.ExplicitInitialize(new ConfigurationData { m_InitializationConfigProvider = provider }));
            IAlrenia alrenia = AlreniaUnity.Instance;
            Assert.False(alrenia.IsInitialized);
            Assert.Equal(SessionStatus.ValidationFailed, alrenia.LicenseStatus);
            Assert.Contains("validation failed", alrenia.LicenseStatusDescription);
            Assert.Null(alrenia.CurrentVoiceHasBackgroundSounds());

            // After vcmdStandInOpenSessionForTests the same instance reports initialized and
            // Validated, and the Bypass, Mute and BackgroundSoundsEnabled flags read back what was
            // set.
            vcmdStandInOpenSessionForTests();
            Assert.True(alrenia.IsInitialized);
            Assert.Equal(SessionStatus.Validated, alrenia.LicenseStatus);
            alrenia.Bypass = alrenia.Mute = alrenia.BackgroundSoundsEnabled = true;
            Assert.True(alrenia.Bypass && alrenia.Mute && alrenia.BackgroundSoundsEnabled);
            alrenia.Mute = false;
            Assert.False(alrenia.Mute);

            alrenia.MountPackage(WritePackage("robot.pkg", ROBOT_PACKAGE));
            alrenia.MountPackage(WritePackage("whisper.pkg", WHISPER_PACKAGE));
            // CurrentVoiceHasBackgroundSounds is false with no voice loaded and true once Robot
            // is; HasBackgroundSounds gives false for a mounted voice without them and null for a
            // voice no mounted package has.
            Assert.False(alrenia.CurrentVoiceHasBackgroundSounds());
            alrenia.LoadVoice("Robot");
            Assert.True(alrenia.CurrentVoiceHasBackgroundSounds());
            Assert.False(alrenia.HasBackgroundSounds("Whisper"));
            Assert.Null(alrenia.HasBackgroundSounds("Unknown"));
        }

        [Fact]
        public void Job09_Levels()
        {
            IAlrenia alrenia = StartBehindLicence();
            // The levels below are measured on buffers passed through this active processor.
            var processor = new TestProcessor();
            alrenia.Processing.SetActiveAudioProcessor(processor);
            Api.ILevel level = alrenia.Level;
            (level.InputVolumeGainEnabled, level.MonitorVolumeGainEnabled, level.StreamingVolumeGainEnabled, level.VoiceChangerVolumeGainEnabled) = (true, false, true, false);
            (level.InputVolumeGain, level.MonitorVolumeGain, level.StreamingVolumeGain, level.VoiceChangerVolumeGain) = (0.5f, 2f, 3f, 0.25f);
            level.LevelMetersIntegrationTime = 0.3f;
            Assert.Equal((true, false, true, false), (level.InputVolumeGainEnabled, level.MonitorVolumeGainEnabled, level.StreamingVolumeGainEnabled, level.VoiceChangerVolumeGainEnabled));
            Assert.Equal((0.5f, 2f, 3f, 0.25f, 0.3f), (level.InputVolumeGain, level.MonitorVolumeGain, level.StreamingVolumeGain, level.VoiceChangerVolumeGain, level.LevelMetersIntegrationTime));

            // With meters off, a processed buffer leaves every level at 0; only after
            // LevelMetersEnabled is set does the next buffer register.
            alrenia.Processing.ProcessStereoBuffer(processor, new[] { 1f, 1f }, new[] { 0.25f, 0.25f }, 2);
            Assert.Equal(0f, level.MonoAudioInputLevel);
            level.LevelMetersEnabled = true;
            Assert.True(level.LevelMetersEnabled);
            // The input gain halves the output; the monitor gain is off and the streaming gain triples it.
            alrenia.Processing.ProcessStereoBuffer(processor, new[] { 1f, 1f }, new[] { 0.25f, 0.25f }, 2);
            Assert.Equal((1f, 0.25f), level.StereoAudioInputLevel);
            Assert.Equal((0.5f, 0.125f), level.StereoAudioMonitorOutputLevel);
            Assert.Equal((1.5f, 0.375f), level.StereoAudioStreamingOutputLevel);
            // The mono level equals the root of the mean of the squared channel levels: (1² +
            // 0.25²) / 2 = 0.53125, whose root is about 0.729; the monitor and streaming mono
            // levels scale it by 0.5 and 1.5, compared to 5 decimal places.
            Assert.Equal(MathF.Sqrt(0.53125f), level.MonoAudioInputLevel, 5);
            Assert.Equal(0.5f * MathF.Sqrt(0.53125f), level.MonoAudioMonitorOutputLevel, 5);
            Assert.Equal(1.5f * MathF.Sqrt(0.53125f), level.MonoAudioStreamingOutputLevel, 5);

            (level.MonitorVolumeGainEnabled, level.StreamingVolumeGainEnabled) = (true, false);
            // Changing two enables leaves the other two as they were, and ResetLevelMeters returns
            // true and zeroes the stored levels.
            Assert.Equal((true, true, false, false), (level.InputVolumeGainEnabled, level.MonitorVolumeGainEnabled, level.StreamingVolumeGainEnabled, level.VoiceChangerVolumeGainEnabled));
            Assert.True(level.ResetLevelMeters());
            Assert.Equal((0f, 0f), level.StereoAudioInputLevel);
        }

        [Fact]
        public unsafe void Job10_AudioProcessing()
        {
            IAlrenia alrenia = StartBehindLicence();
            Api.IProcessing processing = alrenia.Processing;
            var processor = new TestProcessor();
            Assert.True(processing.SetActiveAudioProcessor(processor));
            Assert.Equal("Test processor", processing.ActiveProcessorVisualName);
            alrenia.Level.InputVolumeGainEnabled = true;
            alrenia.Level.InputVolumeGain = 0.5f;

            // Each call halves the samples it touches (input gain 0.5, enabled), and the arrays
            // are reused, so the expected values are halvings stacked across calls: floats[0] goes
            // 1 to 0.5 by ProcessBuffer, then to 0.25 by ProcessStereoBuffer.
            float[] floats = { 1f, 1f, 1f, 1f }, right = { 1f, 1f };
            short[] shorts = { 16384, 16384, 16384, 16384 }, rightShorts = { 16384, 16384 };
            byte[] bytes = { 192, 192 };
            Assert.True(processing.ProcessBuffer(processor, floats, 1));
            Assert.True(processing.ProcessBufferShort(processor, shorts, 1));
            Assert.True(processing.ProcessStereoBuffer(processor, floats, right, 1));
            Assert.True(processing.ProcessStereoBufferShort(processor, shorts, rightShorts, 1));
            // The universal calls process only frames offset up to nFrames: interleaved stereo
            // frame 1 is floats[2] and floats[3], 1 to 0.5; non-interleaved frame 1 of a
            // four-short buffer is left shorts[1] and right shorts[3], 16384 to 8192.
            Assert.True(processing.ProcessBufferUniversal(processor, floats, true, true, 1, 2));
            Assert.True(processing.ProcessBufferUniversal(processor, shorts, true, false, 1, 2));
            // Unsigned 8-bit samples centre on 128: 192 is +64, halved to +32, giving 160.
            Assert.True(processing.ProcessBufferUniversal(processor, bytes, false, false, 0, 1));
            // Four interleaved stereo frames need eight floats; the four-float array is refused
            // and left untouched, as the next assert shows.
            Assert.False(processing.ProcessBufferUniversal(processor, floats, true, true, 0, 4));
            Assert.Equal(new[] { 0.25f, 1f, 0.5f, 0.5f }, floats);
            Assert.Equal(new[] { 0.5f, 1f }, right);
            Assert.Equal(new short[] { 4096, 8192, 16384, 8192 }, shorts);
            Assert.Equal(new short[] { 8192, 16384 }, rightShorts);
            Assert.Equal(new byte[] { 160, 192 }, bytes);

            // The IntPtr overloads work the same way on pinned memory, and pointer offsets pick
            // single samples: stereo left f+1 and right f+2 halve floats[1] from 1 to 0.5 and
            // floats[2] from 0.5 to 0.25.
            fixed (float* f = floats)
            fixed (short* s = shorts)
            {
                Assert.True(processing.ProcessBuffer(processor, (IntPtr)f, 1));
                Assert.True(processing.ProcessBufferShort(processor, (IntPtr)s, 1));
                Assert.True(processing.ProcessStereoBuffer(processor, (IntPtr)(f + 1), (IntPtr)(f + 2), 1));
                Assert.True(processing.ProcessStereoBufferShort(processor, (IntPtr)(s + 1), (IntPtr)(s + 2), 1));
            }
            Assert.Equal(new[] { 0.125f, 0.5f, 0.25f, 0.5f }, floats);
            Assert.Equal(new short[] { 2048, 4096, 8192, 8192 }, shorts);

            // Resigning the active processor brings ResignCount to 1 and leaves no processor
            // active.
            Assert.True(processing.ResignActiveAudioProcessor(processor));
            Assert.Equal(1, processor.ResignCount);
            Assert.False(processing.HasActiveAudioProcessor);
        }

        [Fact]
        public unsafe void Job11_VoiceChatCaptureProcessing()
        {
            // Start runs the RuntimeInitializeOnLoad methods first; the Bellelia post-capture
            // processor is expected to be active only after a frame has run.
            EngineLoop.Start();
            IAlrenia alrenia = StartBehindLicence(new ConfigurationData { m_AutoConfigure = true, m_AutoEnableBelleliaProcessing = true });
            alrenia.Level.InputVolumeGainEnabled = true;
            alrenia.Level.InputVolumeGain = 0.5f;
            EngineLoop.RunFrame();
            Assert.Equal("Bellelia post-capture processor", alrenia.Processing.ActiveProcessorVisualName);

            var options = new BelleliaConfigurationOptions();
            // The options receive the same capture callback pointer that AlreniaUnityNativeApi
            // exposes, and the test calls it as the native voice chat would, with 16-bit frames,
            // frame count, sample rate and channels per frame.
            Assert.True(alrenia.Bellelia.PrepareBelleliaConfigurationOptions(options));
            IntPtr callback = SWIGTYPE_p_f_p_short_int_int_int__void.getCPtr(options.InternalBelleliaConfig.pf_on_audio_unit_after_capture_audio_read).Handle;
            Assert.Equal(AlreniaUnityNativeApi.BelleliaGetAfterCaptureAudioReadCallbackPtr(), callback);
            var capture = (delegate* unmanaged[Cdecl]<short*, int, int, int, void>)callback;
            short[] frames = { 16384, -16384, 16384, -16384 };
            fixed (short* f = frames)
            {
                // Two stereo frames at 48000 Hz are four samples, each halved by the input gain:
                // ±16384 becomes ±8192.
                capture(f, 2, 48000, 2);
                Assert.Equal(new short[] { 8192, -8192, 8192, -8192 }, frames);

                // Turning input processing off removes the active processor, so the next capture
                // leaves the samples at 8192.
                Assert.True(alrenia.Bellelia.SetBelleliaInputProcessing(false));
                Assert.False(alrenia.Processing.HasActiveAudioProcessor);
                capture(f, 2, 48000, 2);
                Assert.Equal(8192, frames[0]);

                // Quitting turns capture processing off, even after the session has ended.
                Assert.True(alrenia.Bellelia.SetBelleliaInputProcessing(true));
                // After Quit the session is reopened and the gain is set again through the Usdk
                // calls, so an unchanged 8192 shows that the callback no longer processes.
                CoreApi.DestroySDK();
                EngineLoop.Quit();
                vcmdStandInOpenSessionForTests();
                Usdk.LevelApi.EnableInputVolumeGain(true);
                Usdk.LevelApi.SetInputVolumeGain(0.5f);
                capture(f, 2, 48000, 2);
                Assert.Equal(8192, frames[0]);
            }
        }

        [Fact]
        public void Job12_AudioDspPluginProcessing()
        {
            // Enabling the DSP plugin twice succeeds both times; while it is the active processor,
            // Bellelia input processing is refused, and disabling it leaves no processor active.
            IAlrenia alrenia = StartBehindLicence();
            Assert.True(alrenia.SetAudioDspPluginProcessing(true));
            Assert.True(alrenia.SetAudioDspPluginProcessing(true));
            Assert.Equal("Audio-mixer DSP plugin", alrenia.Processing.ActiveProcessorVisualName);
            Assert.False(alrenia.Bellelia.SetBelleliaInputProcessing(true));

            Assert.True(alrenia.SetAudioDspPluginProcessing(false));
            Assert.False(alrenia.Processing.HasActiveAudioProcessor);
        }

        [Fact]
        public void Job13_EngineLogMessagesReachUnityLog()
        {
            // At Info, LoggingHandler passes engine messages to the Unity log under an Alrenia
            // tag, a mount as Log and a refused load as Warning; its own Log drops Debug and
            // writes Critical as an untagged Error.
            vcmdStandInOpenSessionForTests();
            var logging = new LoggingHandler();
            logging.InitLogging(LogLevel.Info);

            CoreApi.MountPackage(WritePackage("robot.pkg", ROBOT_PACKAGE), null, null);
            CoreApi.LoadVoice("Unknown", (string)null, null);
            logging.Log(LogLevel.Debug, "below the level");
            logging.Log(LogLevel.Critical, "critical message");
            Assert.Contains("[Log] Alrenia: Mounted package", Log);
            Assert.Contains("[Warning] Alrenia: vcmdLoadVoice refused", Log);
            Assert.Contains("[Error] critical message", Log);
            Assert.DoesNotContain("below the level", Log);

            // After ShutdownLogging, engine messages stop reaching the log, so unmounting writes
            // nothing.
            logging.ShutdownLogging();
            CoreApi.UnmountAllPackages();
            Assert.DoesNotContain("Unmounted package", Log);
        }

        [Fact]
        public void Job14_ConfigurationData()
        {
            // Clone is deep: the provider is a new object and the package list a separate list,
            // yet == and GetHashCode agree by value until the clone's list changes.
            var data = new ConfigurationData
            {
                m_InitializationConfigProvider = new DefaultInitializationConfigProvider { m_BundleId = "tests" },
                m_PreloadedPackages = { "robot.pkg" },
            };
            var clone = (ConfigurationData)data.Clone();
            Assert.True(data == clone);
            Assert.Equal(data.GetHashCode(), clone.GetHashCode());
            Assert.NotSame(data.m_InitializationConfigProvider, clone.m_InitializationConfigProvider);
            clone.m_PreloadedPackages.Add("whisper.pkg");
            Assert.Single(data.m_PreloadedPackages);
            Assert.False(data.Equals(clone));
            // Equality covers the log level and the provider, and a null provider on either side
            // makes the two unequal.
            Assert.False(data.Equals(new ConfigurationData(data) { m_LogLevel = LogLevel.Error }));
            Assert.False(data.Equals(new ConfigurationData(data) { m_InitializationConfigProvider = null }));
            Assert.False(new ConfigurationData(data) { m_InitializationConfigProvider = null }.Equals(data));

            VoicesDependenciesListAsset List(params (string voice, string package)[] entries)
            {
                var asset = ScriptableObject.CreateInstance<VoicesDependenciesListAsset>();
                asset.voiceDependencies = entries.Select(e => new VoicesDependenciesListAsset.VoiceDependencies { voiceName = e.voice, dependentPackages = new List<string> { e.package } }).ToList();
                return asset;
            }
            // For a voice found in several lists the later list wins: Robot maps to b from the
            // second list, not a, and Whisper keeps w.
            data.m_VoicesDependenciesLists = new List<VoicesDependenciesListAsset> { List(("Robot", "a"), ("Whisper", "w")), List(("Robot", "b")) };
            Assert.Equal(new[] { "b" }, data.VoicesDependencies["Robot"]);
            Assert.Equal(new[] { "w" }, data.VoicesDependencies["Whisper"]);

            // The asset JSON stores the log level as an EnumString, by name under m_Name; Instance
            // loads it once and returns the same object on the next call.
            WriteConfigurationAsset("{ \"configurationData\": { \"m_LogLevel\": { \"m_Name\": \"Error\" } } }");
            AlreniaConfigurationDataAsset loaded = AlreniaConfigurationDataAsset.Instance();
            Assert.Equal(LogLevel.Error, loaded.LogLevel);
            Assert.Same(loaded, AlreniaConfigurationDataAsset.Instance());
        }

        [Fact]
        public void Job16_OpaqueNativePointerWrappers()
        {
            // Each wrapper hands back the pointer it was built with, and getCPtr of null gives a
            // zero handle.
            var pointer = new IntPtr(0x5EED);
            Assert.Equal(pointer, SWIGTYPE_p_vx_noise_suppression_level.getCPtr(new SWIGTYPE_p_vx_noise_suppression_level(pointer, false)).Handle);
            Assert.Equal(pointer, SWIGTYPE_p_vx_participant_diagnostic_state_t.getCPtr(new SWIGTYPE_p_vx_participant_diagnostic_state_t(pointer, false)).Handle);
            Assert.Equal(pointer, SWIGTYPE_p_vx_tts_utterance_impl.getCPtr(new SWIGTYPE_p_vx_tts_utterance_impl(pointer, false)).Handle);
            Assert.Equal(IntPtr.Zero, SWIGTYPE_p_vx_noise_suppression_level.getCPtr(null).Handle);
            Assert.Equal(IntPtr.Zero, SWIGTYPE_p_vx_participant_diagnostic_state_t.getCPtr(null).Handle);
            Assert.Equal(IntPtr.Zero, SWIGTYPE_p_vx_tts_utterance_impl.getCPtr(null).Handle);
        }
    }
}
