namespace Alrenia.Usdk
{
    /// <summary>
    /// Priority of the engine's AI thread.
    /// </summary>
    public enum ThreadPriority
    {
        Default = 0
    }
}
