using System.Runtime.InteropServices;
using Alrenia.Usdk.Internal.Marshaling;

namespace Alrenia.Usdk
{
    /// <summary>
    /// A resource of a mounted package, laid out as the native record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ResourceInfo
    {
        /// <summary>
        /// UTF-8 name, padded with zeros.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] name;

        public ulong size;

        public string Name => StringHelper.DecodeUtf8String(name);
    }
}
