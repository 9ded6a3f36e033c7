internal sealed class NumberFormatter
{
    public NumberFormatter()
    {
    }

    internal static string FormatScaled(double dblInput)
    {
        // Convert.ToInt32 rounds halves to even and throws OverflowException outside int range;
        // 2.5 gives "250".
        int percent = System.Convert.ToInt32(dblInput * 100);

        return percent.ToString();
    }

    /// <summary>
    /// The text of a preset value of the slider, in percent.
    /// </summary>
    internal static string FormatPercent(double value)
    {
        return FormatScaled(value) + "%";
    }

    /// <summary>
    /// The bar of a preset value of the slider: white up to the value, grey after it.
    /// </summary>
    internal static System.Drawing.Image DrawPresetBar(double value)
    {
        var image = new System.Drawing.Bitmap(100, 8);
        using (var graphics = System.Drawing.Graphics.FromImage(image))
        {
            graphics.Clear(System.Drawing.Color.White);
            graphics.FillRectangle(System.Drawing.Brushes.DarkGray, (int)(value * 100), 0, 100 - (int)(value * 100), 8);
        }
        return image;
    }
}
