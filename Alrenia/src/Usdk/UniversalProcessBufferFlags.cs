namespace Alrenia.Usdk
{
    /// <summary>
    /// Sample type and layout of a buffer given to ProcessBufferUniversal. The low bits give the
    /// sample type (0x01 float, 0x02 signed 16-bit, 0x04 unsigned 8-bit) and the high bits the
    /// layout (0x10 mono, 0x20 stereo interleaved, 0x40 stereo non-interleaved: all left samples,
    /// then all right samples).
    /// </summary>
    public enum UniversalProcessBufferFlags : byte
    {
        FloatMono = 0x11,
        FloatStereoInterleaved = 0x21,
        FloatStereoNonInterleaved = 0x41,
        ShortMono = 0x12,
        ShortStereoInterleaved = 0x22,
        ShortStereoNonInterleaved = 0x42,
        ByteMono = 0x14,
        ByteStereoInterleaved = 0x24,
        ByteStereoNonInterleaved = 0x44
    }
}
