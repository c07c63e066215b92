using System;
using System.Runtime.InteropServices;

namespace Alrenia.Usdk.Internal
{
    /// <summary>
    /// Native entry points that CoreApi wraps in managed forms: string results, buffers and
    /// package data.
    /// </summary>
    internal static class CoreApiInternal
    {
        /// <summary>
        /// Returns a UTF-8 description of the result, owned by the engine.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetResultDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr GetResultDescription(Result result);

        /// <summary>
        /// Returns a UTF-8 description of the licence status, owned by the engine.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetLicenseStatusDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr GetLicenseStatusDescription();

        /// <summary>
        /// Returns the UTF-8 version string, owned by the engine.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetVersionString", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr GetVersionString();

        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdMountPackedData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result MountPackedData(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string path,
            byte[] data,
            uint dataSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string password);

        /// <summary>
        /// Mounts the package file at path, or the package held in data when dataSize is not 0.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdMountPackage", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result MountPackage(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string path,
            byte[] data,
            uint dataSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string password,
            out int packageId);

        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdMountPackage", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result MountPackage(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string path,
            IntPtr data,
            uint dataSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string password,
            out int packageId);

        /// <summary>
        /// Fills up to resourcesCount records and writes back the number of resources there are.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetAllResourcesInfo", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result GetAllResourcesInfo(IntPtr resources, ref ulong resourcesCount);

        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetResourcesInfo", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result GetResourcesInfo(int packageId, IntPtr resources, ref ulong resourcesCount);

        /// <summary>
        /// Writes the name into a buffer of length bytes; when it does not fit, answers
        /// NoValidArgument and writes back the length needed. The other string calls below do the
        /// same.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetCurrentVoice", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result GetCurrentVoice(IntPtr voiceName, ref uint length);

        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetInputCorrectionName", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result GetInputCorrectionName(IntPtr effectName, ref uint length);

        /// <summary>
        /// Writes one name into each of the nVoices buffers of maxLength bytes.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetVoiceNames", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result GetVoiceNames(IntPtr[] voiceNames, uint nVoices, uint maxLength, VoiceQuality quality);

        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetParameterString", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result GetParameterString(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string parameterId,
            IntPtr value,
            ref int length);

        /// <summary>
        /// Writes all parameters of the current voice as JSON.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetParameters", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Result GetParameters(IntPtr parameters, ref int length);
    }
}
