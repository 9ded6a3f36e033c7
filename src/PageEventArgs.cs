/*
 * Event payload holding a page title and index, set once by the constructor through private
 * setters and read only through internal getters.
 */
using System;

internal sealed class PageEventArgs : EventArgs
{
    private string title;
    private int index;

    internal PageEventArgs(string title, int index)
    {
        SetTitle(title);
        SetIndex(index);
    }

    internal string GetTitle()
    {
        return title;
    }

    private void SetTitle(string value)
    {
        title = value;
    }

    internal int GetIndex()
    {
        return index;
    }

    private void SetIndex(int value)
    {
        index = value;
    }
}
