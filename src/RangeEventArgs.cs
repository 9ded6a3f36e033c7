/*
 * Event payload for a range given as a long offset, an int length and an enabled flag, all fixed
 * at construction and read through internal getters.
 */
using System;

internal sealed class RangeEventArgs : EventArgs
{
    private long offset;
    private int length;
    private bool enabled;

    /// <summary>
    /// Chains to the full constructor with enabled set to false.
    /// </summary>
    internal RangeEventArgs(long offset, int length)
        : this(offset, length, false)
    {
    }

    internal RangeEventArgs(long offset, int length, bool enabled)
    {
        SetOffset(offset);
        SetLength(length);
        SetEnabled(enabled);
    }

    internal long GetOffset()
    {
        return offset;
    }

    private void SetOffset(long value)
    {
        offset = value;
    }

    internal int GetLength()
    {
        return length;
    }

    private void SetLength(int value)
    {
        length = value;
    }

    internal bool GetEnabled()
    {
        return enabled;
    }

    private void SetEnabled(bool value)
    {
        enabled = value;
    }
}
