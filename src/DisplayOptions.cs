using System.Drawing;
using System.Windows.Forms;

sealed class DisplayOptions
{
	private readonly string serverPattern;
	private readonly string databasePattern;
	private readonly bool enabled;
	private readonly DockStyle dock;
	private readonly Color borderColor;
	private readonly bool isRegex;
	private readonly string serverName;
	private readonly string customText;
	private readonly Color customTextColor;

	public DisplayOptions(string value, bool isRegex, bool isEnabled, int dockStyle, Color color, string customText, Color customTextColor)
	{
		serverName = value;
		// Only the first two dash-separated parts are used; "ab-cd-ef" gives server pattern "AB"
		// and database pattern "CD". A regular expression keeps its case, so that its escapes keep
		// their meaning. A null value throws here.
		var split = value.Split('-');
		serverPattern = isRegex ? split[0] : split[0].ToUpper();
		// With no dash the database pattern is empty rather than null.
		databasePattern = split.Length > 1 ? (isRegex ? split[1] : split[1].ToUpper()) : "";
		borderColor = color;
		this.isRegex = isRegex;
		enabled = isEnabled;
		this.customText = customText;
		this.customTextColor = customTextColor;
		// Any int is cast without a range check, so unknown values pass through as undefined
		// DockStyle members.
		dock = (DockStyle)dockStyle;
	}

	public string GetServerPattern()
	{
		return serverPattern;
	}

	public string GetDatabasePattern()
	{
		return databasePattern;
	}

	public bool IsEnabled()
	{
		return enabled;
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

	public bool IsRegex()
	{
		return isRegex;
	}

	public string GetServerName()
	{
		return serverName;
	}

	public string GetCustomText()
	{
		return customText;
	}

	public Color GetCustomTextColor()
	{
		return customTextColor;
	}
}
