using System;

[global::PostSharp.Patterns.Diagnostics.Log(AttributeInheritance = global::PostSharp.Extensibility.MulticastInheritance.Strict)]
internal sealed class SampleEventArgs : EventArgs
{
    private double _percent;
    private int _mode;

    internal SampleEventArgs(double percentCompleted, int mode) 
    {
        // Stores the percentage rounded to four decimal places, so 12.345678 becomes 12.3457; the
        // mode is stored unchanged.
        SetPercent(Math.Round(percentCompleted, 4));
        SetMode(mode);
    }

    internal double GetPercent() { return _percent; }

    private void SetPercent(double value) { _percent = value; }

    internal int GetMode() { return _mode; }

    private void SetMode(int value) { _mode = value; }
}
