/// <summary>
/// A tile with its scale and its label. Setters store input unchecked, including null.
/// </summary>
internal sealed class DocumentState
{
    private PictureTooltipControl _document;
    private double _scale;
    private string _label;

    internal PictureTooltipControl GetDocument()
    {
        return _document;
    }

    internal void SetDocument(PictureTooltipControl document)
    {
        _document = document;
    }

    internal double GetScale()
    {
        return _scale;
    }

    internal void SetScale(double value)
    {
        _scale = value;
    }

    internal string GetLabel()
    {
        return _label;
    }

    internal void SetLabel(string label)
    {
        _label = label;
    }
}
