using System.Runtime.InteropServices;

namespace Alrenia.Usdk
{
    /// <summary>
    /// Exposes the USDK level API: volume gains and level meters.
    /// </summary>
    public static class LevelApi
    {
        /// <summary>
        /// Enables or disables the volume gain of the input.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableInputVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableInputVolumeGain(bool enable);

        /// <summary>
        /// Tells whether the volume gain of the input is enabled.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsInputVolumeGainEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsInputVolumeGainEnabled(out bool isEnabled);

        /// <summary>
        /// Sets the volume gain of the input, as a linear factor.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetInputVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetInputVolumeGain(float gain);

        /// <summary>
        /// Gets the volume gain of the input.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetInputVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetInputVolumeGain(out float gain);

        /// <summary>
        /// Enables or disables the volume gain of the monitor output.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableMonitorVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableMonitorVolumeGain(bool enable);

        /// <summary>
        /// Tells whether the volume gain of the monitor output is enabled.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsMonitorVolumeGainEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsMonitorVolumeGainEnabled(out bool isEnabled);

        /// <summary>
        /// Sets the volume gain of the monitor output, as a linear factor.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetMonitorVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetMonitorVolumeGain(float gain);

        /// <summary>
        /// Gets the volume gain of the monitor output.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetMonitorVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetMonitorVolumeGain(out float gain);

        /// <summary>
        /// Enables or disables the volume gain of the streaming output.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableStreamingVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableStreamingVolumeGain(bool enable);

        /// <summary>
        /// Tells whether the volume gain of the streaming output is enabled.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsStreamingVolumeGainEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsStreamingVolumeGainEnabled(out bool isEnabled);

        /// <summary>
        /// Sets the volume gain of the streaming output, as a linear factor.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetStreamingVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetStreamingVolumeGain(float gain);

        /// <summary>
        /// Gets the volume gain of the streaming output.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetStreamingVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetStreamingVolumeGain(out float gain);

        /// <summary>
        /// Enables or disables the volume gain of the voice stage.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableVoiceChangerVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableVoiceChangerVolumeGain(bool enable);

        /// <summary>
        /// Tells whether the volume gain of the voice stage is enabled.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsVoiceChangerVolumeGainEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsVoiceChangerVolumeGainEnabled(out bool isEnabled);

        /// <summary>
        /// Sets the volume gain of the voice stage, as a linear factor.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetVoiceChangerVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetVoiceChangerVolumeGain(float gain);

        /// <summary>
        /// Gets the volume gain of the voice stage.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetVoiceChangerVolumeGain", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetVoiceChangerVolumeGain(out float gain);

        /// <summary>
        /// Enables or disables the level meters.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetLevelMetersEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetLevelMetersEnabled(bool enabled);

        /// <summary>
        /// Tells whether the level meters are enabled.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetLevelMetersEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetLevelMetersEnabled(out bool enabled);

        /// <summary>
        /// Sets the integration time of the level meters, in seconds.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetLevelMetersIntegrationTime", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetLevelMetersIntegrationTime(float integrationTime);

        /// <summary>
        /// Gets the integration time of the level meters.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetLevelMetersIntegrationTime", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetLevelMetersIntegrationTime(out float integrationTime);

        /// <summary>
        /// Gets the level of the input over both channels, from the last processed buffer; 0 while the meters are off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetMonoAudioInputLevel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetMonoAudioInputLevel(out float level);

        /// <summary>
        /// Gets the left and right levels of the input, from the last processed buffer; 0 while the meters are off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetStereoAudioInputLevel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetStereoAudioInputLevel(out float leftChannelLevel, out float rightChannelLevel);

        /// <summary>
        /// Gets the level of the monitor output over both channels, from the last processed buffer; 0 while the meters are off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetMonoAudioMonitorOutputLevel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetMonoAudioMonitorOutputLevel(out float level);

        /// <summary>
        /// Gets the left and right levels of the monitor output, from the last processed buffer; 0 while the meters are off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetStereoAudioMonitorOutputLevel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetStereoAudioMonitorOutputLevel(out float leftChannelLevel, out float rightChannelLevel);

        /// <summary>
        /// Gets the level of the streaming output over both channels, from the last processed buffer; 0 while the meters are off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetMonoAudioStreamingOutputLevel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetMonoAudioStreamingOutputLevel(out float level);

        /// <summary>
        /// Gets the left and right levels of the streaming output, from the last processed buffer; 0 while the meters are off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetStereoAudioStreamingOutputLevel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetStereoAudioStreamingOutputLevel(out float leftChannelLevel, out float rightChannelLevel);

        /// <summary>
        /// Sets every level meter to 0.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdResetLevelMeters", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ResetLevelMeters();

        #region CSharp-only functions

        /// <inheritdoc cref="IsInputVolumeGainEnabled(out bool)"/>
        public static (Result, bool) IsInputVolumeGainEnabled()
        {
            return (IsInputVolumeGainEnabled(out var isEnabled), isEnabled);
        }

        /// <inheritdoc cref="GetInputVolumeGain(out float)"/>
        public static (Result, float) GetInputVolumeGain()
        {
            return (GetInputVolumeGain(out var gain), gain);
        }

        /// <inheritdoc cref="IsMonitorVolumeGainEnabled(out bool)"/>
        public static (Result, bool) IsMonitorVolumeGainEnabled()
        {
            return (IsMonitorVolumeGainEnabled(out var isEnabled), isEnabled);
        }

        /// <inheritdoc cref="GetMonitorVolumeGain(out float)"/>
        public static (Result, float) GetMonitorVolumeGain()
        {
            return (GetMonitorVolumeGain(out var gain), gain);
        }

        /// <inheritdoc cref="IsStreamingVolumeGainEnabled(out bool)"/>
        public static (Result, bool) IsStreamingVolumeGainEnabled()
        {
            return (IsStreamingVolumeGainEnabled(out var isEnabled), isEnabled);
        }

        /// <inheritdoc cref="GetStreamingVolumeGain(out float)"/>
        public static (Result, float) GetStreamingVolumeGain()
        {
            return (GetStreamingVolumeGain(out var gain), gain);
        }

        /// <inheritdoc cref="IsVoiceChangerVolumeGainEnabled(out bool)"/>
        public static (Result, bool) IsVoiceChangerVolumeGainEnabled()
        {
            return (IsVoiceChangerVolumeGainEnabled(out var isEnabled), isEnabled);
        }

        /// <inheritdoc cref="GetVoiceChangerVolumeGain(out float)"/>
        public static (Result, float) GetVoiceChangerVolumeGain()
        {
            return (GetVoiceChangerVolumeGain(out var gain), gain);
        }

        /// <inheritdoc cref="GetLevelMetersEnabled(out bool)"/>
        public static (Result, bool) GetLevelMetersEnabled()
        {
            return (GetLevelMetersEnabled(out var enabled), enabled);
        }

        /// <inheritdoc cref="GetLevelMetersIntegrationTime(out float)"/>
        public static (Result, float) GetLevelMetersIntegrationTime()
        {
            return (GetLevelMetersIntegrationTime(out var integrationTime), integrationTime);
        }

        /// <inheritdoc cref="GetMonoAudioInputLevel(out float)"/>
        public static (Result, float) GetMonoAudioInputLevel()
        {
            return (GetMonoAudioInputLevel(out var level), level);
        }

        /// <inheritdoc cref="GetStereoAudioInputLevel(out float, out float)"/>
        public static (Result, float, float) GetStereoAudioInputLevel()
        {
            return (GetStereoAudioInputLevel(out var leftChannelLevel, out var rightChannelLevel), leftChannelLevel, rightChannelLevel);
        }

        /// <inheritdoc cref="GetMonoAudioMonitorOutputLevel(out float)"/>
        public static (Result, float) GetMonoAudioMonitorOutputLevel()
        {
            return (GetMonoAudioMonitorOutputLevel(out var level), level);
        }

        /// <inheritdoc cref="GetStereoAudioMonitorOutputLevel(out float, out float)"/>
        public static (Result, float, float) GetStereoAudioMonitorOutputLevel()
        {
            return (GetStereoAudioMonitorOutputLevel(out var leftChannelLevel, out var rightChannelLevel), leftChannelLevel, rightChannelLevel);
        }

        /// <inheritdoc cref="GetMonoAudioStreamingOutputLevel(out float)"/>
        public static (Result, float) GetMonoAudioStreamingOutputLevel()
        {
            return (GetMonoAudioStreamingOutputLevel(out var level), level);
        }

        /// <inheritdoc cref="GetStereoAudioStreamingOutputLevel(out float, out float)"/>
        public static (Result, float, float) GetStereoAudioStreamingOutputLevel()
        {
            return (GetStereoAudioStreamingOutputLevel(out var leftChannelLevel, out var rightChannelLevel), leftChannelLevel, rightChannelLevel);
        }

        #endregion
    }
}
