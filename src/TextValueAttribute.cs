/*
 * Defines an attribute that code elements carry with one string argument.
 */
using System;
internal class TextValueAttribute : Attribute
{
    /// <summary>
    /// Attribute usages must pass a compile-time constant string.
    /// </summary>
    public TextValueAttribute(string text) { }
}
