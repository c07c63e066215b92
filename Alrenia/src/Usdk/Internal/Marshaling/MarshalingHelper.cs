/*
 * Reads a UTF-8 string from a native call that fills a caller-supplied buffer, retrying once with
 * a larger buffer when the call reports it too small. Any other failure, or a second too-small
 * report, yields UndefinedError and null.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrenia.Usdk.Internal.Marshaling
{
    internal static class MarshalingHelper
    {
        internal static (Result, string) CallGetUtf8StringApiWithFallbackAttempt(int initialMaxLength,
                Func<IntPtr, int, (Result, int)> apiFunc)
        {
            var maxLength = initialMaxLength;

            // There are two passes at most: starting at 64 bytes with a reported length of 100,
            // the second pass allocates 100 bytes.
            for (var i = 0; i < 2; i++)
            {
                IntPtr ptr = IntPtr.Zero;
                try
                {
                    ptr = Marshal.AllocHGlobal(maxLength);
                    (Result result, int actualLength) = apiFunc(ptr, maxLength);

                    // NoValidArgument may mean:
                    // 1) some real invalid argument
                    // 2) buffer too small
                    if (result == Result.NoValidArgument && actualLength > maxLength)
                    {
                        // Try again with new length
                        maxLength = actualLength;
                        continue;
                    }

                    if (result != Result.NoError)
                    {
                        break;
                    }

                    var cstr = Marshal.PtrToStringUTF8(ptr);
                    return (result, cstr);
                }
                finally
                {
                    // This also runs on continue and return; by then PtrToStringUTF8 has copied
                    // the text into a managed string.
                    Marshal.FreeHGlobal(ptr);
                }
            }

            return (Result.UndefinedError, null);
        }
    }
}
