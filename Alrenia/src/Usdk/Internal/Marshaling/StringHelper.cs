using System;
using System.Text;

namespace Alrenia.Usdk.Internal.Marshaling
{
    /// <summary>
    /// Helper class to marshal to/from UTF-8
    /// </summary>
    internal static class StringHelper
    {
        internal static string DecodeUtf8String(byte[] utf8Bytes)
        {
            if (utf8Bytes == null)
            {
                return string.Empty;
            }

            var unsafeStr = Encoding.UTF8.GetString(utf8Bytes);
            // Stops at the first NUL because native buffers are fixed-size and padded with zeros
            // after the text.
            var terminatorPos = unsafeStr.IndexOf('\0');
            return terminatorPos < 0 
                ? unsafeStr 
                : unsafeStr.Substring(0, terminatorPos);
        }
        
        /// <summary>
        /// Translates a managed string into a UTF-8 C string array.
        /// </summary>
        /// <param name="str">The string to convert</param>
        /// <param name="arraySize">The size of the returned byte array</param>
        /// <param name="trailingZero">If true a NULL terminator is added, if false is not.</param>
        /// <returns>A C string array in UTF-8 encoding</returns>
        internal static byte[] EncodeUtf8String(string str, int arraySize, bool trailingZero = true)
        {
            if (arraySize <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(arraySize), "must be positive value");
            }

            // Note: always returns zeroed array.
            if (str == null)
            {
                return new byte[arraySize];
            }

            // With a terminator, one byte is kept back, so arraySize 1 gives an empty C string.
            var maxUtf8Length = trailingZero ? arraySize - 1 : arraySize;
            var utf8String = new byte[arraySize];

            if (maxUtf8Length > 0)
            {
                var origCharArray = str.ToCharArray();
                var charLength = str.Length;

                // Drops characters from the end until the UTF-8 bytes fit and no surrogate pair is
                // cut in half, so a multi-byte character is never split. With room for 4 bytes,
                // "abcé" (5 bytes) becomes "abc".
                while (Encoding.UTF8.GetByteCount(origCharArray, 0, charLength) > maxUtf8Length ||
                       (charLength > 0 && char.IsSurrogatePair(str, charLength - 1)))
                {
                    --charLength;
                }

                if (charLength > 0)
                {
                    // Bytes beyond the encoded text stay zero from the allocation, which supplies
                    // the terminator.
                    Encoding.UTF8.GetBytes(origCharArray, 0, charLength, utf8String, 0);
                }
            }

            return utf8String;
        }

        /// <summary>
        /// Translates a managed string into a UTF-8 C string array.
        /// </summary>
        /// <param name="str">The string to convert</param>
        /// <param name="trailingZero">If true a NULL terminator is added, if false is not.</param>
        /// <returns>A C string array in UTF-8 encoding</returns>
        internal static byte[] EncodeUtf8String(string str, bool trailingZero = true)
        {
            // Returns empty C string
            if (str == null)
            {
                return new byte[1];
            }

            var strUtf8ByteCount = Encoding.UTF8.GetByteCount(str);
            // Math.Max keeps at least one byte so an empty string without terminator is still a
            // valid one-byte array.
            var utf8String = new byte[Math.Max(1, trailingZero ? strUtf8ByteCount + 1 : strUtf8ByteCount)];
            var utf8Chars = str.ToCharArray();
            if (utf8Chars.Length > 0)
            {
                Encoding.UTF8.GetBytes(utf8Chars, 0, utf8Chars.Length, utf8String, 0);
            }

            return utf8String;
        }
    }
}
