namespace Alrenia
{
    /// <summary>
    /// Something that feeds audio to the engine; only the processor that holds the processing slot
    /// may process buffers.
    /// </summary>
    public interface IAudioProcessor
    {
        string ProcessorVisualName { get; }

        /// <summary>
        /// Called when the processor leaves the processing slot, while it still holds it.
        /// </summary>
        void OnResignAudioProcessing();
    }
}
