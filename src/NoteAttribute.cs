using System;

/// <summary>
/// A note on a settings field for whoever edits the settings.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class NoteAttribute : Attribute
{
    public readonly string Text;

    public NoteAttribute(string text)
    {
        Text = text;
    }
}
