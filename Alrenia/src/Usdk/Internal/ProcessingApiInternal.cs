/*
 * Binds one native function in AlreniaUSDK.dll through three cdecl overloads that differ only in
 * buffer element type: 32-bit float, 16-bit integer or one-byte. The C# compiler picks the
 * overload from the array type, and each call returns a Result.
 */
using System.Runtime.InteropServices;

namespace Alrenia.Usdk.Internal
{
    internal static class ProcessingApiInternal
    {
        /// <summary>
        /// SizeParamIndex 3 counts from zero and so names nFrames as the array length. The flags
        /// value crosses as a single unsigned byte.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBufferUniversal", CallingConvention = CallingConvention.Cdecl,  CharSet = CharSet.Ansi)]
        internal static extern Result ProcessBufferUniversal(
                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeParamIndex = 3)]
                float[] buffer,
                [MarshalAs(UnmanagedType.U1)]
                UniversalProcessBufferFlags flags,
                uint offset,
            uint nFrames);

        /// <summary>
        /// Same entry point and parameter layout, with 16-bit integer elements.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBufferUniversal", CallingConvention = CallingConvention.Cdecl,  CharSet = CharSet.Ansi)]
        internal static extern Result ProcessBufferUniversal(
                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I2, SizeParamIndex = 3)]
                short[] buffer,
                [MarshalAs(UnmanagedType.U1)]
                UniversalProcessBufferFlags flags,
                uint offset,
                uint nFrames);

        /// <summary>
        /// Same entry point and parameter layout, with one-byte elements.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdProcessBufferUniversal", CallingConvention = CallingConvention.Cdecl,  CharSet = CharSet.Ansi)]
        internal static extern Result ProcessBufferUniversal(
                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I1, SizeParamIndex = 3)]
                byte[] buffer,
                [MarshalAs(UnmanagedType.U1)]
                UniversalProcessBufferFlags flags,
                uint offset,
                uint nFrames);
    }
}
