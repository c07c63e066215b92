using System;

namespace Alrenia.Configuration.Attributes
{
    /// <summary>
    /// Editor marker: the field holds paths relative to streaming assets, picked through a dialog.
    /// It has no behaviour at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StreamingAssetsRelativePathAttribute : Attribute
    {
        public enum DialogMode
        {
            OpenFile
        }

        public bool AllowDirectEditing { get; set; }
        public DialogMode UseDialogMode { get; set; }
        public string[] FileFilters { get; set; }
    }
}
