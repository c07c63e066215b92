namespace Alrenia.Usdk
{
    /// <summary>
    /// The state of the licence check of the current session.
    /// </summary>
    public enum SessionStatus
    {
        NotValidated = 0,
        Validated = 1,
        ValidationFailed = 2
    }
}
