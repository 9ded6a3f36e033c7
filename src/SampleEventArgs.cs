using System;

[global::PostSharp.Patterns.Diagnostics.Log(AttributeInheritance = global::PostSharp.Extensibility.MulticastInheritance.Strict)]
internal sealed class SampleEventArgs : EventArgs
{
    private double _percent;
    private int _rows;

    internal SampleEventArgs(double PercentCompleted, int Rows) 
    {
        // Stores the percentage rounded to four decimal places, so 12.345678 becomes 12.3457; the
        // row count is stored unchanged.
        SetAmount(Math.Round(PercentCompleted, 4));
        SetCount(Rows);
    }

    internal double GetAmount() { return _percent; }

    private void SetAmount(double value) { _percent = value; }

    internal int GetCount() { return _rows; }

    private void SetCount(int value) { _rows = value; }
}
