using System;
using System.Windows.Forms;
/// <summary>
/// No AttributeUsage given, so it applies to any target, once per item.
/// </summary>
internal class TextValueAttribute : Attribute
{
    public TextValueAttribute(string e) { }
}
