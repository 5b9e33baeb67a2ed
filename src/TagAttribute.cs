/*
 * Attribute carrying an integer tag value and whether its target is an array.
 */
using System;

[AttributeUsage(AttributeTargets.All)]
public class TagAttribute : Attribute
{
    public int TagValue { get; private set; }
    public bool Array { get; private set; }

    public TagAttribute(int val, bool arr = false)
    {
        TagValue = val;
        Array = arr;
    }
}
