namespace Alrenia.Usdk
{
    /// <summary>
    /// Severity of a log message, from the least to the most severe.
    /// </summary>
    public enum LogLevel
    {
        Debug = 0,
        Info = 1,
        Warning = 2,
        Error = 3,
        Critical = 4
    }
}
