using System.Drawing;
using System.Windows.Forms;

sealed class DisplayOptions
{
	private readonly string code;
	private readonly string label;
	private readonly bool visible;
	private readonly DockStyle dock;
	private readonly Color borderColor;
	private readonly bool wrapped;
	private readonly string source;
	private readonly string caption;
	private readonly Color background;

	public DisplayOptions(string value, bool isWrapped, bool isVisible, int dockStyle, Color color, string name, Color backColor)
	{
		source = value;
		// Only the first two dash-separated parts are used; "ab-cd-ef" gives code "AB" and label
		// "CD". A regular expression keeps its case, so that its escapes keep their meaning. A
		// null value throws here.
		var split = value.Split('-');
		code = isWrapped ? split[0] : split[0].ToUpper();
		// With no dash the label is empty rather than null.
		label = split.Length > 1 ? (isWrapped ? split[1] : split[1].ToUpper()) : "";
		borderColor = color;
		wrapped = isWrapped;
		visible = isVisible;
		caption = name;
		background = backColor;
		// Any int is cast without a range check, so unknown values pass through as undefined
		// DockStyle members.
		dock = (DockStyle)dockStyle;
	}

	public string GetCode()
	{
		return code;
	}

	public string GetLabel()
	{
		return label;
	}

	public bool IsVisible()
	{
		return visible;
	}

	public DockStyle GetDock()
	{
		return dock;
	}

	public Color GetBorderColor()
	{
		return borderColor;
	}

	/// <summary>
	/// The WPF colour is made when asked for, so that the rule is usable where WPF is not. All four
	/// ARGB channels are copied, so the WPF colour keeps the same alpha.
	/// </summary>
	public System.Windows.Media.Color GetMediaColor()
	{
		return System.Windows.Media.Color.FromArgb(borderColor.A, borderColor.R, borderColor.G, borderColor.B);
	}

	public bool IsWrapped()
	{
		return wrapped;
	}

	public string GetSource()
	{
		return source;
	}

	public string GetCaption()
	{
		return caption;
	}

	public Color GetBackground()
	{
		return background;
	}
}
