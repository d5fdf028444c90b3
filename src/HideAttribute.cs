using System;

/// <summary>
/// Marks a settings field that is worked out at run time, not edited.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class HideAttribute : Attribute
{
}
