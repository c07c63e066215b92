using System;
using System.Runtime.InteropServices;

namespace Alrenia.Usdk
{
    /// <summary>
    /// A log message the engine hands to the callback registered with
    /// <see cref="CoreApi.RegisterLogCallback"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LogMessage
    {
        public LogLevel level;

        /// <summary>
        /// UTF-8 text owned by the engine, valid during the callback.
        /// </summary>
        public IntPtr message;

        public string Message => Marshal.PtrToStringUTF8(message);
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void LogCallback(LogMessage logMessage);
}
