namespace Alrenia.Usdk
{
    /// <summary>
    /// Quality class of a voice.
    /// </summary>
    public enum VoiceQuality
    {
        Standard = 0,
        HighQuality = 1
    }
}
