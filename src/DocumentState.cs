/// <summary>
/// Field names differ from their accessors: Value backs GetScale/SetScale and Currency backs
/// GetLabel/SetLabel. Setters store input unchecked, including null.
/// </summary>
internal sealed class DocumentState
{
    private PictureTooltipControl Document;
    private double Value;
    private string Currency;

    internal PictureTooltipControl GetDocument()
    {
        return Document;
    }

    internal void SetDocument(PictureTooltipControl document)
    {
        Document = document;
    }

    internal double GetScale()
    {
        return Value;
    }

    internal void SetScale(double value)
    {
        Value = value;
    }

    internal string GetLabel()
    {
        return Currency;
    }

    internal void SetLabel(string label)
    {
        Currency = label;
    }
}
