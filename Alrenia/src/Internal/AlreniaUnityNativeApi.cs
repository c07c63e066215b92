using System;
using System.Runtime.InteropServices;

namespace Alrenia.Internal
{
    /// <summary>
    /// Entry points of the native Unity audio plug-in, which shares the voice engine's library and
    /// state.
    /// </summary>
    internal static class AlreniaUnityNativeApi
    {
        /// <summary>
        /// Switches the audio-mixer DSP plug-in's processing through the engine on or off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "AudioDspPluginSetProcessing", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void AudioDspPluginSetProcessing(bool enabled);

        /// <summary>
        /// The native function the voice chat calls with each captured buffer.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "BelleliaGetAfterCaptureAudioReadCallbackPtr", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr BelleliaGetAfterCaptureAudioReadCallbackPtr();

        /// <summary>
        /// Switches the processing of the voice chat's captured buffers on or off.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "BelleliaSetInputProcessing", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void BelleliaSetInputProcessing(bool enabled);
    }
}
