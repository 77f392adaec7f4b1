namespace ImEditor.Controls
{
    /// <summary>
    /// The kinds of file that Editor.SaveAs(DocumentType) writes.
    /// </summary>
    public enum DocumentType
    {
        Normal,
        HTML,
        PDF,
        RTF
    }
}
