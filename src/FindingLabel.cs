using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// One finding in a tile's findings list: its weight and text, and its category under them; the
/// row is as high as its text in the list's font.
/// </summary>
internal sealed class FindingLabel : Label
{
    internal FindingLabel(double weight, string label, string category)
    {
        AutoSize = false;
        BorderStyle = BorderStyle.FixedSingle;
        Padding = new Padding(4);
        Text = weight + "  " + label + Environment.NewLine + category;
        FitHeight();
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        FitHeight();
    }

    private void FitHeight()
    {
        Height = TextRenderer.MeasureText(Text, Font, new Size(330, 0), TextFormatFlags.WordBreak).Height + 12;
    }
}
