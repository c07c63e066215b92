namespace Alrenia.Configuration.Initialization
{
    /// <summary>
    /// The credentials and start-up choice the voice engine is initialized with.
    /// </summary>
    public interface IInitializationConfigProvider
    {
        string BundleId { get; }
        string ClientKey { get; }
        string AppVersion { get; }
        string PackagesPassword { get; }
        bool AutoInitializeOnLoad { get; }
    }
}
