using System;
using System.Runtime.InteropServices;
using Alrenia.Usdk.Internal;

namespace Alrenia.Usdk
{
    /// <summary>
    /// Exposes the USDK processing API: buffers are processed in place.
    /// </summary>
    public static class ProcessingApi
    {
        /// <summary>
        /// Processes nFrames mono float samples in place.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBuffer", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessBuffer(float[] buffer, uint nFrames);

        /// <inheritdoc cref="ProcessBuffer(float[], uint)"/>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBuffer", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessBuffer(IntPtr buffer, uint nFrames);

        /// <summary>
        /// Processes nFrames mono 16-bit samples in place.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBufferShort", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessBufferShort(short[] buffer, uint nFrames);

        /// <inheritdoc cref="ProcessBufferShort(short[], uint)"/>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBufferShort", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessBufferShort(IntPtr buffer, uint nFrames);

        /// <summary>
        /// Processes nFrames stereo float frames in place, one buffer per channel.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessStereoBuffer", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessStereoBuffer(float[] leftBuffer, float[] rightBuffer, uint nFrames);

        /// <inheritdoc cref="ProcessStereoBuffer(float[], float[], uint)"/>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessStereoBuffer", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessStereoBuffer(IntPtr leftBuffer, IntPtr rightBuffer, uint nFrames);

        /// <summary>
        /// Processes nFrames stereo 16-bit frames in place, one buffer per channel.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessStereoBufferShort", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessStereoBufferShort(short[] leftBuffer, short[] rightBuffer, uint nFrames);

        /// <inheritdoc cref="ProcessStereoBufferShort(short[], short[], uint)"/>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessStereoBufferShort", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessStereoBufferShort(IntPtr leftBuffer, IntPtr rightBuffer, uint nFrames);

        /// <summary>
        /// Processes frames offset to nFrames of a buffer whose sample type and layout the flags
        /// give; the frames before offset are left as they are.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBufferUniversal", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ProcessBufferUniversal(
            IntPtr buffer,
            [MarshalAs(UnmanagedType.U1)] UniversalProcessBufferFlags flags,
            uint offset,
            uint nFrames);

        #region CSharp-only functions

        /// <inheritdoc cref="ProcessBufferUniversal(IntPtr, UniversalProcessBufferFlags, uint, uint)"/>
        public static Result ProcessBufferUniversal(float[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            var flags = !stereo ? UniversalProcessBufferFlags.FloatMono : interleaved ? UniversalProcessBufferFlags.FloatStereoInterleaved : UniversalProcessBufferFlags.FloatStereoNonInterleaved;
            return ProcessingApiInternal.ProcessBufferUniversal(buffer, flags, offset, nFrames);
        }

        /// <inheritdoc cref="ProcessBufferUniversal(IntPtr, UniversalProcessBufferFlags, uint, uint)"/>
        public static Result ProcessBufferUniversal(short[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            var flags = !stereo ? UniversalProcessBufferFlags.ShortMono : interleaved ? UniversalProcessBufferFlags.ShortStereoInterleaved : UniversalProcessBufferFlags.ShortStereoNonInterleaved;
            return ProcessingApiInternal.ProcessBufferUniversal(buffer, flags, offset, nFrames);
        }

        /// <inheritdoc cref="ProcessBufferUniversal(IntPtr, UniversalProcessBufferFlags, uint, uint)"/>
        public static Result ProcessBufferUniversal(byte[] buffer, bool stereo, bool interleaved, uint offset, uint nFrames)
        {
            var flags = !stereo ? UniversalProcessBufferFlags.ByteMono : interleaved ? UniversalProcessBufferFlags.ByteStereoInterleaved : UniversalProcessBufferFlags.ByteStereoNonInterleaved;
            return ProcessingApiInternal.ProcessBufferUniversal(buffer, flags, offset, nFrames);
        }

        #endregion
    }
}
