/*
 * Turns the audio-mixer DSP plugin's native processing on or off in step with the active-processor
 * slot held through Processing. Enabling claims the slot first and calls native code only if the
 * claim succeeds; disabling stops native processing before resigning the slot. When the slot is
 * taken away, OnResignAudioProcessing stops native processing without resigning again.
 */
using Alrenia.Internal;

namespace Alrenia
{
    internal sealed class AudioDspPluginHelper : IAudioProcessor
    {
        private bool m_IsActiveProcessor;

        string IAudioProcessor.ProcessorVisualName
        {
            get { return "Audio-mixer DSP plugin"; }
        }

        public bool SetAudioDspPluginProcessing(bool enabled)
        {
            if (enabled == m_IsActiveProcessor)
            {
                return true; // no change, success
            }

            if (enabled)
            {
                m_IsActiveProcessor = AlreniaUnity.Instance.Processing.SetActiveAudioProcessor(this);
                if (m_IsActiveProcessor)
                {
                    AlreniaUnityNativeApi.AudioDspPluginSetProcessing(true);
                    return true;
                }
            }
            else
            {
                m_IsActiveProcessor = false;
                AlreniaUnityNativeApi.AudioDspPluginSetProcessing(false);
                AlreniaUnity.Instance.Processing.ResignActiveAudioProcessor(this);
                return true;
            }

            // Reached only when the claim is refused, which leaves native processing untouched.
            return false; // failure
        }

        void IAudioProcessor.OnResignAudioProcessing()
        {
            if (m_IsActiveProcessor)
            {
                m_IsActiveProcessor = false;
                AlreniaUnityNativeApi.AudioDspPluginSetProcessing(false);
            }
        }
    }
}
