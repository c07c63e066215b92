/*
 * One slot names the processor allowed to push audio, and every buffer call passes the calling
 * processor along with the data. Buffers come in three layouts: mono, split left and right, or a
 * universal block flagged stereo and interleaved with a frame offset. Samples are float, short or
 * byte, given as a managed array or a raw pointer.
 */
using System;

namespace Alrenia.Api
{
    /// <summary>
    /// The processing slot and the buffer calls of the processor that holds it.
    /// </summary>
    public interface IProcessing
    {
        /// <summary>
        /// Both describe the slot's current holder; the name is that processor's
        /// ProcessorVisualName.
        /// </summary>
        bool HasActiveAudioProcessor { get; }
        string ActiveProcessorVisualName { get; }

        /// <summary>
        /// Pairs with ResignActiveAudioProcessor, which lets the holder hear
        /// OnResignAudioProcessing before it leaves.
        /// </summary>
        bool SetActiveAudioProcessor(IAudioProcessor processor);
        bool ResignActiveAudioProcessor(IAudioProcessor processor);

        /// <summary>
        /// For mono, nFrames equals the number of samples.
        /// </summary>
        bool ProcessBuffer(IAudioProcessor processor, float[] monoBuffer, uint nFrames);
        bool ProcessBuffer(IAudioProcessor processor, IntPtr monoBufferPtr, uint nFrames);
        bool ProcessBufferShort(IAudioProcessor processor, short[] monoBuffer, uint nFrames);
        bool ProcessBufferShort(IAudioProcessor processor, IntPtr monoBufferPtr, uint nFrames);
        /// <summary>
        /// An interleaved stereo block alternates left and right, so 256 frames span 512 samples.
        /// </summary>
        bool ProcessBufferUniversalFloat(IAudioProcessor processor, IntPtr bufferPtr, bool stereo, bool interleaved, uint offset, uint nFrames);
        bool ProcessBufferUniversalShort(IAudioProcessor processor, IntPtr bufferPtr, bool stereo, bool interleaved, uint offset, uint nFrames);
        bool ProcessBufferUniversalByte(IAudioProcessor processor, IntPtr bufferPtr, bool stereo, bool interleaved, uint offset, uint nFrames);
        bool ProcessBufferUniversal(IAudioProcessor processor, float[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames);
        bool ProcessBufferUniversal(IAudioProcessor processor, short[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames);
        bool ProcessBufferUniversal(IAudioProcessor processor, byte[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames);
        /// <summary>
        /// Each channel sits in its own buffer of nFrames samples.
        /// </summary>
        bool ProcessStereoBuffer(IAudioProcessor processor, float[] leftBuffer, float[] rightBuffer, uint nFrames);
        bool ProcessStereoBuffer(IAudioProcessor processor, IntPtr leftBufferPtr, IntPtr rightBufferPtr, uint nFrames);
        bool ProcessStereoBufferShort(IAudioProcessor processor, short[] leftBuffer, short[] rightBuffer, uint nFrames);
        bool ProcessStereoBufferShort(IAudioProcessor processor, IntPtr leftBufferPtr, IntPtr rightBufferPtr, uint nFrames);
    }
}
