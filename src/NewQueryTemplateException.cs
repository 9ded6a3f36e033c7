/*
 * Sealed exception carrying only a message, handed to the base Exception.
 */
using System;

internal sealed class NewQueryTemplateException : Exception
{
    public NewQueryTemplateException(string message) : base(message)
    {
    }
}
