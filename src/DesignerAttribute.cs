using System;

/// <summary>
/// Marks a table the designers tune.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DesignerAttribute : Attribute
{
}
