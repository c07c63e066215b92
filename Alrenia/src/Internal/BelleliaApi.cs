using System;
using UnityEngine;
using UnityEngine.Scripting;
using Alrenia.Api;

namespace Alrenia.Internal
{
    /// <summary>
    /// Acts both as the Bellelia control surface and as the audio processor that holds the engine
    /// while Bellelia capture processing is on.
    /// </summary>
    internal sealed class BelleliaApi : IBellelia, IAudioProcessor
    {
        /// <summary>
        /// Mirrors whether this object currently owns the processing slot; it is the only guard
        /// against repeated enable or disable calls.
        /// </summary>
        private bool m_IsActiveProcessor = false;

        string IAudioProcessor.ProcessorVisualName => "Bellelia post-capture processor";

        /// <summary>
        /// Does nothing when no AlreniaUnity instance exists; otherwise auto-enables processing
        /// only if the configuration requests it.
        /// </summary>
        internal void Start()
        {
            var alrenia = AlreniaUnity.Instance;
            if (alrenia == null)
            {
                return;
            }

            var config = alrenia.ConfigurationProvider;
            if (config != null && config.AutoEnableBelleliaProcessing)
            {
                SetBelleliaInputProcessing(true);
            }
        }

        /// <summary>
        /// Must run before Bellelia is initialised with these options, since it writes the native
        /// post-capture callback into them. It returns false if the native address is unavailable.
        /// </summary>
        public bool PrepareBelleliaConfigurationOptions(Unity.Services.Bellelia.BelleliaConfigurationOptions configOptions)
        {
            IntPtr pfOnAudioUnitAfterCaptureAudioReadCallbackPtr = AlreniaUnityNativeApi.BelleliaGetAfterCaptureAudioReadCallbackPtr();

            if (IntPtr.Zero == pfOnAudioUnitAfterCaptureAudioReadCallbackPtr)
            {
                UnityEngine.Debug.LogError("Failed to get Alrenia for Bellelia post-capture callback address");
                return false;
            }

            return BelleliaConfigurationOptionsCallbacksHelper.InjectAfterCaptureAudioReadCallback(configOptions, pfOnAudioUnitAfterCaptureAudioReadCallbackPtr);
        }

        public bool SetBelleliaInputProcessing(bool enabled)
        {
            if (enabled == m_IsActiveProcessor)
            {
                return true; // was already in this required state
            }
            else if (enabled)
            {
                // The native hook is switched on only after the slot is won; if another processor
                // holds it, this returns false and the hook stays off.
                m_IsActiveProcessor = AlreniaUnity.Instance.Processing.SetActiveAudioProcessor(this);
                if (m_IsActiveProcessor)
                {
                    AlreniaUnityNativeApi.BelleliaSetInputProcessing(true);
                    return true;
                }
            }
            else
            {
                // The flag is cleared first. Resigning then calls OnResignAudioProcessing, which
                // turns the native hook off.
                m_IsActiveProcessor = false;
                AlreniaUnity.Instance.Processing.ResignActiveAudioProcessor(this);
                return true;
            }

            return false;
        }

        void IAudioProcessor.OnResignAudioProcessing()
        {
            AlreniaUnityNativeApi.BelleliaSetInputProcessing(false);
        }


        /// <summary>
        /// To ensure that we don't have the risk of an ordering issue between `AlreniaUnity` and this class initialization functions being called,
        /// we will add an application quitting handler during Unity's runtime startup
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
        [Preserve]
        private static void OnRuntimeInitialized()
        {
            Application.quitting += OnApplicationQuitting;
        }

        /// <summary>
        /// Unsubscribes first so the handler runs only once, then turns off native input processing
        /// whatever the flag says.
        /// </summary>
        private static void OnApplicationQuitting()
        {
            Application.quitting -= OnApplicationQuitting;
            AlreniaUnityNativeApi.BelleliaSetInputProcessing(false);
        }
    }
}
