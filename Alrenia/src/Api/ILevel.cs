/*
 * Each of the four gains, for input, monitor, streaming and the voice stage, has its own on/off
 * flag beside its value. The rest is level metering: two settings and mono and stereo readings.
 */
namespace Alrenia.Api
{
    /// <summary>
    /// Gains and level meters of the engine.
    /// </summary>
    public interface ILevel
    {
        bool InputVolumeGainEnabled { get; set; }
        float InputVolumeGain { get; set; }
        bool MonitorVolumeGainEnabled { get; set; }
        float MonitorVolumeGain { get; set; }
        bool StreamingVolumeGainEnabled { get; set; }
        float StreamingVolumeGain { get; set; }
        bool VoiceChangerVolumeGainEnabled { get; set; }
        float VoiceChangerVolumeGain { get; set; }
        /// <summary>
        /// Seconds, as LevelApi.SetLevelMetersIntegrationTime takes it.
        /// </summary>
        float LevelMetersIntegrationTime { get; set; }
        bool LevelMetersEnabled { get; set; }
        /// <summary>
        /// LevelApi's matching getters read the last processed buffer and return 0 while the meters
        /// are off.
        /// </summary>
        float MonoAudioInputLevel { get; }
        (float leftChannelLevel, float rightChannelLevel) StereoAudioInputLevel { get; }
        float MonoAudioMonitorOutputLevel { get; }
        (float leftChannelLevel, float rightChannelLevel) StereoAudioMonitorOutputLevel { get; }
        float MonoAudioStreamingOutputLevel { get; }
        (float leftChannelLevel, float rightChannelLevel) StereoAudioStreamingOutputLevel { get; }
        bool ResetLevelMeters();
    }
}
