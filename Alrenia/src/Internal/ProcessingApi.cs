/*
 * Holds at most one active audio processor and lets only that processor run buffers through the
 * Usdk processing layer. A processor claims the slot with SetActiveAudioProcessor, passes itself
 * to each processing call, and releases the slot with ResignActiveAudioProcessor, which calls its
 * OnResignAudioProcessing hook before clearing it. Each processing method first checks that the
 * caller is the active processor and that the buffer arguments fit. It returns false without
 * calling Usdk when they do not, and otherwise returns true only when Usdk reports Result.NoError.
 * OnDestroySDK resigns any held processor so its hook runs on teardown.
 */
using System;
using UnityEngine;
using Alrenia.Api;
using Alrenia.Usdk;

namespace Alrenia.Internal
{
    internal sealed class ProcessingApi : IProcessing
    {
        /// <summary>
        /// The only state in this class; null means no processor is active. The processor checks
        /// compare interface references, so identity decides.
        /// </summary>
        private IAudioProcessor m_ActiveAudioProcessor = null;

        bool IProcessing.HasActiveAudioProcessor => m_ActiveAudioProcessor != null;
        /// <summary>
        /// Yields null when no processor is active.
        /// </summary>
        string IProcessing.ActiveProcessorVisualName => m_ActiveAudioProcessor?.ProcessorVisualName;

        /// <summary>
        /// Passes the stored processor back to the resign method, so the identity check there
        /// always passes and the processor's resign hook runs.
        /// </summary>
        public void OnDestroySDK()
        {
            if (null != m_ActiveAudioProcessor)
            {
                ResignActiveAudioProcessor(m_ActiveAudioProcessor);
            }
        }

        /// <summary>
        /// Setting the same processor twice succeeds without change; a different processor is
        /// refused while one is active, so the holder must resign first. BelleliaApi relies on the
        /// false result to record that it did not become active.
        /// </summary>
        public bool SetActiveAudioProcessor(IAudioProcessor processor)
        {
            if (null == processor)
            {
                Debug.LogError($"Cannot set active Audio Processor to `null`. Use `IProcessing.ResignActiveAudioProcessor()` instead.");
                return false;
            }
            else if (processor == m_ActiveAudioProcessor)
            {
                return true; // was already set as active processor
            }
            else if (null != m_ActiveAudioProcessor)
            {
                Debug.LogError($"Cannot set active Audio Processor to \"{processor.ProcessorVisualName}\" as there is already an active Audio Processor: \"{m_ActiveAudioProcessor.ProcessorVisualName}\".");
                return false;
            }
                        
            // Reached only when the slot is empty and processor is not null.
            m_ActiveAudioProcessor = processor;
            return true;
        }

        /// <summary>
        /// Only the current holder can release the slot; a null argument, an empty slot or a
        /// different processor each log an error and return false.
        /// </summary>
        public bool ResignActiveAudioProcessor(IAudioProcessor processor)
        {
            if (null == processor)
            {
                Debug.LogError($"Cannot resign active Audio Processor by passing `null` argument. Use the reference to the processor that was previously made active.");
                return false;
            }
            else if (null == m_ActiveAudioProcessor)
            {
                Debug.LogError($"Cannot resign active Audio Processor, not a single one is currently active.");
                return false;
            }
            else if (processor != m_ActiveAudioProcessor)
            {
                Debug.LogError($"Cannot resign active Audio Processor \"{processor.ProcessorVisualName}\" because other one is active. Current active Audio Processor is \"{m_ActiveAudioProcessor.ProcessorVisualName}\".");
                return false;
            }

            // The hook runs while the slot still refers to the processor; if the hook throws, the
            // slot is not cleared.
            m_ActiveAudioProcessor.OnResignAudioProcessing();
            m_ActiveAudioProcessor = null;

            return true;
        }

        /// <summary>
        /// One float per frame, so nFrames is bounded by the array length. The uint and int are
        /// compared as long values, so a very large nFrames is refused rather than wrapped. With
        /// 480 elements, nFrames 480 passes and 481 fails. A zero nFrames passes when the array is
        /// non-empty.
        /// </summary>
        bool IProcessing.ProcessBuffer(IAudioProcessor processor, float[] monoBuffer, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                null == monoBuffer || monoBuffer.Length == 0 ||
                nFrames > monoBuffer.Length)
            {
                return false;
            }
            
            Result result = Usdk.ProcessingApi.ProcessBuffer(monoBuffer, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// The pointer form cannot check buffer size, so only a non-zero pointer and a non-zero
        /// frame count are required. The caller must make sure the memory holds nFrames samples.
        /// </summary>
        bool IProcessing.ProcessBuffer(IAudioProcessor processor, IntPtr monoBufferPtr, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                IntPtr.Zero == monoBufferPtr || 0 == nFrames)
            {
                return false;
            }

            Result result = Usdk.ProcessingApi.ProcessBuffer(monoBufferPtr, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Same bound as the float array form: one short per frame, checked against the array
        /// length.
        /// </summary>
        bool IProcessing.ProcessBufferShort(IAudioProcessor processor, short[] monoBuffer, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                null == monoBuffer || monoBuffer.Length == 0 ||
                nFrames > monoBuffer.Length)
            {
                return false;
            }
            
            Result result = Usdk.ProcessingApi.ProcessBufferShort(monoBuffer, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Same checks as the float pointer form; the buffer length stays the caller's
        /// responsibility.
        /// </summary>
        bool IProcessing.ProcessBufferShort(IAudioProcessor processor, IntPtr monoBufferPtr, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                IntPtr.Zero == monoBufferPtr || 0 == nFrames)
            {
                return false;
            }

            Result result = Usdk.ProcessingApi.ProcessBufferShort(monoBufferPtr, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Flags are derived from the two booleans. For example, stereo true with interleaved false
        /// gives FloatStereoNonInterleaved. For mono, interleaved is ignored and FloatMono is used.
        /// offset is forwarded as given.
        /// </summary>
        bool IProcessing.ProcessBufferUniversalFloat(IAudioProcessor processor, IntPtr bufferPtr, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                IntPtr.Zero == bufferPtr || 0 == nFrames)
            {
                return false;
            }

            UniversalProcessBufferFlags flags;
            if (stereo)
            {
                flags = interleaved ? UniversalProcessBufferFlags.FloatStereoInterleaved : UniversalProcessBufferFlags.FloatStereoNonInterleaved;
            }
            else
            {
                flags = UniversalProcessBufferFlags.FloatMono;
            }
            Result result = Usdk.ProcessingApi.ProcessBufferUniversal(bufferPtr, flags, offset, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Same flag mapping as the float pointer form, using the Short values; offset is forwarded
        /// as given.
        /// </summary>
        bool IProcessing.ProcessBufferUniversalShort(IAudioProcessor processor, IntPtr bufferPtr, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                IntPtr.Zero == bufferPtr || 0 == nFrames)
            {
                return false;
            }

            UniversalProcessBufferFlags flags;
            if (stereo)
            {
                flags = interleaved ? UniversalProcessBufferFlags.ShortStereoInterleaved : UniversalProcessBufferFlags.ShortStereoNonInterleaved;
            }
            else
            {
                flags = UniversalProcessBufferFlags.ShortMono;
            }
            Result result = Usdk.ProcessingApi.ProcessBufferUniversal(bufferPtr, flags, offset, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Same flag mapping as the float pointer form, using the Byte values; offset is forwarded
        /// as given.
        /// </summary>
        bool IProcessing.ProcessBufferUniversalByte(IAudioProcessor processor, IntPtr bufferPtr, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                IntPtr.Zero == bufferPtr || 0 == nFrames)
            {
                return false;
            }

            UniversalProcessBufferFlags flags;
            if (stereo)
            {
                flags = interleaved ? UniversalProcessBufferFlags.ByteStereoInterleaved : UniversalProcessBufferFlags.ByteStereoNonInterleaved;
            }
            else
            {
                flags = UniversalProcessBufferFlags.ByteMono;
            }
            Result result = Usdk.ProcessingApi.ProcessBufferUniversal(bufferPtr, flags, offset, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// For stereo data the array holds two samples per frame, in both layouts, so nFrames is
        /// bounded by half the element count. With a stereo array of 512 elements, nFrames up to
        /// 256 passes.
        /// </summary>
        bool IProcessing.ProcessBufferUniversal(IAudioProcessor processor, float[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            // The stereo bound uses integer division, so a 513-element stereo array allows up to
            // 256 frames and the odd element is never counted.
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                null == buffer || 0 == buffer.Length ||
                nFrames > (stereo ? buffer.Length / 2 : buffer.Length))
            {
                return false;
            }

            Result result = Usdk.ProcessingApi.ProcessBufferUniversal(buffer, stereo, interleaved, offset, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Same bound as the float array form, counted in shorts: up to buffer.Length frames for
        /// mono and buffer.Length / 2 for stereo.
        /// </summary>
        bool IProcessing.ProcessBufferUniversal(IAudioProcessor processor, short[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                null == buffer || 0 == buffer.Length ||
                nFrames > (stereo ? buffer.Length / 2 : buffer.Length))
            {
                return false;
            }
            
            Result result = Usdk.ProcessingApi.ProcessBufferUniversal(buffer, stereo, interleaved, offset, nFrames);

            return result == Result.NoError;
        }
        
        /// <summary>
        /// A byte is one sample, so nFrames is compared with the byte count of the array, halved
        /// for stereo.
        /// </summary>
        bool IProcessing.ProcessBufferUniversal(IAudioProcessor processor, byte[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                null == buffer || 0 == buffer.Length ||
                nFrames > (stereo ? buffer.Length / 2 : buffer.Length))
            {
                return false;
            }
            
            Result result = Usdk.ProcessingApi.ProcessBufferUniversal(buffer, stereo, interleaved, offset, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Each channel is a separate array, so nFrames is bounded by the shorter one. With a
        /// 512-element left and a 256-element right array, nFrames up to 256 passes.
        /// </summary>
        bool IProcessing.ProcessStereoBuffer(IAudioProcessor processor, float[] leftBuffer, float[] rightBuffer, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                null == leftBuffer || leftBuffer.Length == 0 ||
                null == rightBuffer || rightBuffer.Length == 0 ||
                nFrames > leftBuffer.Length ||
                nFrames > rightBuffer.Length)
            {
                return false;
            }

            Result result = Usdk.ProcessingApi.ProcessStereoBuffer(leftBuffer, rightBuffer, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Both channel pointers must be non-zero and nFrames non-zero; channel lengths are not
        /// checked here.
        /// </summary>
        bool IProcessing.ProcessStereoBuffer(IAudioProcessor processor, IntPtr leftBufferPtr, IntPtr rightBufferPtr, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                IntPtr.Zero == leftBufferPtr ||
                IntPtr.Zero == rightBufferPtr ||
                0 == nFrames)
            {
                return false;
            }

            Result result = Usdk.ProcessingApi.ProcessStereoBuffer(leftBufferPtr, rightBufferPtr, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Same per-channel bound as the float form, using short arrays.
        /// </summary>
        bool IProcessing.ProcessStereoBufferShort(IAudioProcessor processor, short[] leftBuffer, short[] rightBuffer, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                null == leftBuffer || leftBuffer.Length == 0 ||
                null == rightBuffer || rightBuffer.Length == 0 ||
                nFrames > leftBuffer.Length ||
                nFrames > rightBuffer.Length)
            {
                return false;
            }
            
            Result result = Usdk.ProcessingApi.ProcessStereoBufferShort(leftBuffer, rightBuffer, nFrames);

            return result == Result.NoError;
        }

        /// <summary>
        /// Same checks as the float pointer stereo form, forwarded to the short variant in Usdk.
        /// </summary>
        bool IProcessing.ProcessStereoBufferShort(IAudioProcessor processor, IntPtr leftBufferPtr, IntPtr rightBufferPtr, uint nFrames)
        {
            if (null == processor ||
                null == m_ActiveAudioProcessor ||
                processor != m_ActiveAudioProcessor ||
                IntPtr.Zero == leftBufferPtr ||
                IntPtr.Zero == rightBufferPtr ||
                0 == nFrames)
            {
                return false;
            }

            Result result = Usdk.ProcessingApi.ProcessStereoBufferShort(leftBufferPtr, rightBufferPtr , nFrames);

            return result == Result.NoError;
        }
    }
}
