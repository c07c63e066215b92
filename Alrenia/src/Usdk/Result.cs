namespace Alrenia.Usdk
{
    /// <summary>
    /// The outcome of a call into the USDK C API.
    /// </summary>
    public enum Result
    {
        NoError = 0,
        Success = NoError,
        NoInitializedSDK = 1,
        NoValidArgument = 2,
        UndefinedError = 3,
        LicenseValidationFailed = 4,
        InvalidPath = 5,
        IncorrectVerificationCode = 6,
        InvalidPackageId = 7,
        DataCorrupt = 8
    }
}
