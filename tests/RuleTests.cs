using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Alrenia.Configuration;
using Alrenia.Configuration.Initialization;
using Alrenia.DataModel;
using Alrenia.Internal;
using Alrenia.Usdk;
using Alrenia.Usdk.Internal.Marshaling;
using UnityEngine;
using Xunit;

namespace Alrenia.Tests
{
    /// <summary>
    /// The rules, branches and error paths the jobs rest on.
    /// </summary>
    public class RuleTests : AlreniaTest
    {
        [Fact]
        public void ProcessorSlotIsHeldByOneProcessorAtATime()
        {
            Api.IProcessing processing = StartBehindLicence().Processing;
            var holder = new TestProcessor();
            var other = new TestProcessor();
            // A null processor can never take the slot. A processor that does not hold the slot
            // cannot resign it, even when the slot is empty.
            Assert.False(processing.SetActiveAudioProcessor(null));
            Assert.False(processing.ResignActiveAudioProcessor(holder));
            Assert.True(processing.SetActiveAudioProcessor(holder));
            // Setting the current holder again succeeds. Only a different processor is refused
            // while the slot is held.
            Assert.True(processing.SetActiveAudioProcessor(holder));
            Assert.False(processing.SetActiveAudioProcessor(other));
            Assert.False(processing.ResignActiveAudioProcessor(other));
            Assert.False(processing.ResignActiveAudioProcessor(null));
            // None of the refused calls above reach the holder's OnResignAudioProcessing.
            Assert.Equal(0, holder.ResignCount);

            // Each of these calls fails before any processing runs. Here the caller is not the
            // holder.
            Assert.False(processing.ProcessBuffer(other, new float[4], 4));
            // The count of 5 is larger than the 4-sample array.
            Assert.False(processing.ProcessBuffer(holder, new float[4], 5));
            Assert.False(processing.ProcessBufferShort(holder, IntPtr.Zero, 4));
            // The count of 3 fits the left buffer of 4 but not the right buffer of 2.
            Assert.False(processing.ProcessStereoBuffer(holder, new float[4], new float[2], 3));
            Assert.False(processing.ProcessBufferUniversal(holder, Array.Empty<byte>(), false, false, 0, 0));

            // Destroying the singleton with a session open resigns the holder first.
            AlreniaUnity.ExplicitDestroy();
            // The resign is checked only after one frame of the engine loop has run the destroy.
            EngineLoop.RunFrame();
            Assert.Equal(1, holder.ResignCount);
        }

        [Fact]
        public void MountingResolvesPathsChecksPasswordsAndKeepsWhatTheEngineKeeps()
        {
            // The password "secret" matches the first line of locked.pkg but not the "password
            // other" line written at 67.
            var provider = new DefaultInitializationConfigProvider { m_PackagesPassword = "secret", m_AutoInitializeOnLoad = true };
            // The licence is refused, but the asset manager has taken the configuration first.
            Assert.False(AlreniaUnity.ExplicitInitialize(new ConfigurationData { m_InitializationConfigProvider = provider }));
            // The session is opened by hand because the licence check above failed.
            vcmdStandInOpenSessionForTests();
            IAlrenia alrenia = AlreniaUnity.Instance;

            string folder = Path.Combine(Application.streamingAssetsPath, "Packages");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "locked.pkg"), "password secret\n" + WHISPER_PACKAGE);
            MountedPackageInfo locked = alrenia.MountPackage("Packages/locked.pkg");
            Assert.Equal(Path.Combine(folder, "locked.pkg"), locked.FullPath);
            // A path that resolves to a package already mounted returns the same info object, so
            // the list at 69 holds one entry.
            Assert.Same(locked, alrenia.MountPackage(Path.Combine(folder, "locked.pkg")));

            Assert.Null(alrenia.MountPackage(WritePackage("other.pkg", "password other\n" + ROBOT_PACKAGE)));
            Assert.Contains("[Warning] Failed to mount package with path", Log);
            Assert.Equal(new[] { locked }, alrenia.GetAllMountedPackages());

            // An engine refusal to unmount leaves the package listed.
            CoreApi.UnmountAllPackages();
            // UnmountAllPackages removed the package in the engine alone, so the engine refuses
            // here and the wrapper keeps its entry.
            Assert.False(alrenia.UnmountPackage(locked.PackageId));
            Assert.Same(locked, alrenia.GetMountedPackageInfoById(locked.PackageId));
        }

        [Fact]
        public void StartWithoutConfigurationStopsPollingAndRefusesInitialization()
        {
            // A null configuration is accepted at first. The first frame then finds no provider
            // asset and disables the singleton.
            Assert.True(AlreniaUnity.ExplicitInitialize(null));
            var singleton = (AlreniaSingleton)AlreniaUnity.Instance;
            EngineLoop.RunFrame();
            Assert.False(singleton.enabled);
            Assert.Contains("[Error] Missing AlreniaConfigProvider asset", Log);
            Assert.False(singleton.InitializeSDK());
            Assert.Contains("cannot locate configuration provider asset (AlreniaConfigurationDataAsset)", Log);

            AlreniaUnity.ExplicitDestroy();
            // A configuration without an initialization provider fails later, at InitializeSDK,
            // with a different message.
            AlreniaUnity.ExplicitInitialize(new ConfigurationData());
            Assert.False(AlreniaUnity.Instance.InitializeSDK());
            Assert.Contains("cannot locate initialization config provider", Log);
        }

        [Fact]
        public void StringResultsAreRetriedOnceWithTheReportedLength()
        {
            var lengths = new List<int>();
            (Result, int) Hello(IntPtr buffer, int length)
            {
                lengths.Add(length);
                // The first offer of 2 bytes is too short, so the call reports 6: the five bytes
                // of "hello" plus the terminator.
                if (length < 6)
                {
                    return (Result.NoValidArgument, 6);
                }
                Marshal.Copy(Encoding.UTF8.GetBytes("hello\0"), 0, buffer, 6);
                return (Result.NoError, 6);
            }
            Assert.Equal((Result.NoError, "hello"), MarshalingHelper.CallGetUtf8StringApiWithFallbackAttempt(2, Hello));
            // Exactly two calls are made: the first with the given length and the second with the
            // reported one.
            Assert.Equal(new[] { 2, 6 }, lengths);

            // When the second attempt also fails, the result is UndefinedError with no string, not
            // the engine's own code.
            Assert.Equal((Result.UndefinedError, null), MarshalingHelper.CallGetUtf8StringApiWithFallbackAttempt(2, (_, length) => (Result.NoValidArgument, length + 1)));
            Assert.Equal((Result.UndefinedError, null), MarshalingHelper.CallGetUtf8StringApiWithFallbackAttempt(8, (_, _) => (Result.NoInitializedSDK, 0)));
        }

        [Fact]
        public void ZeroCountsListNothing()
        {
            IAlrenia alrenia = StartBehindLicence();
            // The package holds only a comment line, so it mounts with no voices and no resources.
            MountedPackageInfo empty = alrenia.MountPackage(WritePackage("empty.pkg", "# no voice, no resource\n"));
            Assert.Empty(empty.VoicesNames);
            Assert.Empty(empty.Resources);
            Assert.Empty(alrenia.GetMountedVoicesNames());
            Assert.Empty(alrenia.GetResourcesForAllMountedPackages());
        }

        [Fact]
        public unsafe void UniversalPointerCallsPickOneOfThreeLayoutsForEachSampleType()
        {
            IAlrenia alrenia = StartBehindLicence();
            var processor = new TestProcessor();
            alrenia.Processing.SetActiveAudioProcessor(processor);
            alrenia.Level.InputVolumeGainEnabled = true;
            alrenia.Level.InputVolumeGain = 0.5f;

            // Frame 1 of 2 in a buffer of four samples; interleaved is ignored for mono.
            foreach ((bool stereo, bool interleaved, bool[] changed) in new[]
            {
                (false, true, new[] { false, true, false, false }),
                (true, true, new[] { false, false, true, true }),
                (true, false, new[] { false, true, false, true }),
            })
            {
                // Each layout gets full-scale samples. Floats are 1.0, shorts are 16384, and bytes
                // are 192, which is 64 above the unsigned midpoint of 128.
                float[] floats = { 1f, 1f, 1f, 1f };
                short[] shorts = { 16384, 16384, 16384, 16384 };
                byte[] bytes = { 192, 192, 192, 192 };
                fixed (float* f = floats)
                fixed (short* s = shorts)
                fixed (byte* b = bytes)
                {
                    Assert.True(alrenia.Processing.ProcessBufferUniversalFloat(processor, (IntPtr)f, stereo, interleaved, 1, 2));
                    Assert.True(alrenia.Processing.ProcessBufferUniversalShort(processor, (IntPtr)s, stereo, interleaved, 1, 2));
                    Assert.True(alrenia.Processing.ProcessBufferUniversalByte(processor, (IntPtr)b, stereo, interleaved, 1, 2));
                }
                // Frame 1 of 2 gives these indexes. Mono uses index 1. Interleaved stereo uses the
                // pair 2,3. Planar stereo uses 1 in the left half and 3 in the right half. A gain
                // of 0.5 halves each hit sample, and bytes scale around 128, so 192 becomes 128 +
                // 32 = 160.
                Assert.Equal(changed.Select(c => c ? 0.5f : 1f), floats);
                Assert.Equal(changed.Select(c => c ? (short)8192 : (short)16384), shorts);
                Assert.Equal(changed.Select(c => c ? (byte)160 : (byte)192), bytes);
            }
        }
    }
}
