namespace Alrenia.Api
{
    /// <summary>
    /// Hooks the voice changer into the Bellelia voice chat's captured audio.
    /// </summary>
    public interface IBellelia
    {
        bool PrepareBelleliaConfigurationOptions(Unity.Services.Bellelia.BelleliaConfigurationOptions configOptions);
        bool SetBelleliaInputProcessing(bool enabled);
    }
}
