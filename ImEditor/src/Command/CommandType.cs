namespace ImEditor.Command
{
    /// <summary>
    /// What the command bar does with the text in its box.
    /// </summary>
    public enum CommandType
    {
        QuickFind,
        RunCommand,
        SearchOnline,
        ShowDictionary,
        OpenURL
    }
}
