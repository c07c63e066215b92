/*
 * Exposes the native level API's gain switches, gain values, meter settings and live input and
 * output meter readings as ILevel properties. Every getter calls the matching Usdk.LevelApi
 * function, which returns a Result together with its value. Unless that Result is NoError, the
 * getter substitutes a neutral value: false for switches, 0 for gains, integration time and
 * levels, and (0, 0) for stereo pairs. Setters forward the value to the native setter and return
 * nothing. Each access queries the native side again, since the class keeps no state of its own.
 */
using Alrenia.Api;
using Alrenia.Usdk;

namespace Alrenia.Internal
{
    internal sealed class LevelApi : ILevel
    {
        public bool InputVolumeGainEnabled
        {
            get
            {
                // A true value counts only together with NoError, so a failed query reads as
                // disabled and can't be told apart from a switched-off gain.
                var (result, value) = Usdk.LevelApi.IsInputVolumeGainEnabled();
                return result == Result.NoError && value;
            }

            // The setter does not return the native Result; reading the property back is how to
            // see what the native side now holds.
            set => Usdk.LevelApi.EnableInputVolumeGain(value);
        }

        public float InputVolumeGain
        {
            get
            {
                var (result, value) = Usdk.LevelApi.GetInputVolumeGain();
                // 0 is returned both for a real gain of 0 and for a failed query.
                return result == Result.NoError ? value : 0.0f;
            }

            set => Usdk.LevelApi.SetInputVolumeGain(value);
        }

        public bool MonitorVolumeGainEnabled
        {
            get
            {
                var (result, value) = Usdk.LevelApi.IsMonitorVolumeGainEnabled();
                return result == Result.NoError && value;
            }

            set => Usdk.LevelApi.EnableMonitorVolumeGain(value);
        }

        public float MonitorVolumeGain
        {
            get
            {
                var (result, value) = Usdk.LevelApi.GetMonitorVolumeGain();
                return result == Result.NoError ? value : 0.0f;
            }

            set => Usdk.LevelApi.SetMonitorVolumeGain(value);
        }

        public bool StreamingVolumeGainEnabled
        {
            get
            {
                var (result, value) = Usdk.LevelApi.IsStreamingVolumeGainEnabled();
                return result == Result.NoError && value;
            }

            set => Usdk.LevelApi.EnableStreamingVolumeGain(value);
        }

        public float StreamingVolumeGain
        {
            get
            {
                var (result, value) = Usdk.LevelApi.GetStreamingVolumeGain();
                return result == Result.NoError ? value : 0.0f;
            }

            set => Usdk.LevelApi.SetStreamingVolumeGain(value);
        }

        public bool VoiceChangerVolumeGainEnabled
        {
            get
            {
                var (result, value) = Usdk.LevelApi.IsVoiceChangerVolumeGainEnabled();
                return result == Result.NoError && value;
            }

            set => Usdk.LevelApi.EnableVoiceChangerVolumeGain(value);
        }

        public float VoiceChangerVolumeGain
        {
            get
            {
                var (result, value) = Usdk.LevelApi.GetVoiceChangerVolumeGain();
                return result == Result.NoError ? value : 0.0f;
            }

            set => Usdk.LevelApi.SetVoiceChangerVolumeGain(value);
        }

        public float LevelMetersIntegrationTime
        {
            get
            {
                // The same 0-on-failure rule applies here, and the value is passed through exactly
                // as the native call returns it.
                var (result, value) = Usdk.LevelApi.GetLevelMetersIntegrationTime();
                return result == Result.NoError ? value : 0.0f;
            }

            set => Usdk.LevelApi.SetLevelMetersIntegrationTime(value);
        }

        public bool LevelMetersEnabled
        {
            get
            {
                var (result, value) = Usdk.LevelApi.GetLevelMetersEnabled();
                return result == Result.NoError && value;
            }

            set => Usdk.LevelApi.SetLevelMetersEnabled(value);
        }

        /// <summary>
        /// These meter readings are read-only, with no setter, and each access takes a fresh
        /// reading from the native meter.
        /// </summary>
        public float MonoAudioInputLevel
        {
            get
            {
                var (result, level) = Usdk.LevelApi.GetMonoAudioInputLevel();
                return result == Result.NoError ? level : 0f;
            }
        }

        /// <summary>
        /// Both channels fall back together, so a failed query gives (0, 0) and never one valid
        /// channel paired with a zero.
        /// </summary>
        public (float leftChannelLevel, float rightChannelLevel) StereoAudioInputLevel
        {
            get
            {
                var (result, leftChannelLevel, rightChannelLevel) = Usdk.LevelApi.GetStereoAudioInputLevel();
                return result == Result.NoError ? (leftChannelLevel, rightChannelLevel) : (0f, 0f);
            }
        }

        public float MonoAudioMonitorOutputLevel
        {
            get
            {
                var (result, level) = Usdk.LevelApi.GetMonoAudioMonitorOutputLevel();
                return result == Result.NoError ? level : 0f;
            }
        }

        public (float leftChannelLevel, float rightChannelLevel) StereoAudioMonitorOutputLevel
        {
            get
            {
                var (result, leftChannelLevel, rightChannelLevel) = Usdk.LevelApi.GetStereoAudioMonitorOutputLevel();
                return result == Result.NoError ? (leftChannelLevel, rightChannelLevel) : (0f, 0f);
            }
        }

        /// <summary>
        /// This is the streaming output meter, which returns 0 on failure like the other mono
        /// readings.
        /// </summary>
        public float MonoAudioStreamingOutputLevel
        {
            get
            {
                var (result, level) = Usdk.LevelApi.GetMonoAudioStreamingOutputLevel();
                return result == Result.NoError ? level : 0f;
            }
        }

        public (float leftChannelLevel, float rightChannelLevel) StereoAudioStreamingOutputLevel
        {
            get
            {
                var (result, leftChannelLevel, rightChannelLevel) = Usdk.LevelApi.GetStereoAudioStreamingOutputLevel();
                return result == Result.NoError ? (leftChannelLevel, rightChannelLevel) : (0f, 0f);
            }
        }

        /// <summary>
        /// Returns true only when the native reset reports NoError; any other Result becomes false,
        /// and the specific error is not passed on.
        /// </summary>
        public bool ResetLevelMeters()
        {
            return Usdk.LevelApi.ResetLevelMeters() == Result.NoError;
        }
    }
}
