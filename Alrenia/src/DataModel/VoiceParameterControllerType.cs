namespace Alrenia.DataModel
{
    /// <summary>
    /// The kind of control that edits a voice parameter, as the engine names it in
    /// "typeController".
    /// </summary>
    public enum VoiceParameterControllerType
    {
        Slider,
        Toggle,
        List,
        Text
    }
}
