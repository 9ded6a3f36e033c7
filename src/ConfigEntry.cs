using System;
using System.Security;

internal sealed class ConfigEntry
{
	private string name;

	private string code;

	private bool isEnabled;

	private string author;

	private DateTime? lastModification;

	/// <summary>
	/// This defaults the author to empty text and leaves the timestamp unset.
	/// </summary>
	public ConfigEntry(string name, string code, bool isEnabled)
		: this(name, code, isEnabled, "", default(DateTime?))
	{
	}

	public ConfigEntry(string name, string code, bool isEnabled, string author, DateTime? lastModification)
	{
		this.SetFirstValue(name);
		this.SetSecondValue(code);
		this.SetEnabled(isEnabled);
		this.SetThirdValue(author);
		this.SetTimestamp(lastModification);
	}

	public string GetFirstValue()
	{
		return this.name;
	}

	private void SetFirstValue(string value)
	{
		this.name = value;
	}

	public string GetSecondValue()
	{
		return this.code;
	}

	private void SetSecondValue(string value)
	{
		this.code = value;
	}

	public bool GetEnabled()
	{
		return this.isEnabled;
	}

	private void SetEnabled(bool value)
	{
		this.isEnabled = value;
	}

	public string GetThirdValue()
	{
		return this.author;
	}

	private void SetThirdValue(string value)
	{
		this.author = value;
	}

	public DateTime? GetTimestamp()
	{
		return this.lastModification;
	}

	public void SetTimestamp(DateTime? value)
	{
		this.lastModification = value;
	}

	public string Serialize()
	{
		DateTime? lastModification = GetTimestamp();
		string ticksText;
		// A missing timestamp leaves the last field empty. A set one is written as raw DateTime
		// ticks, for example 630822816000000000 for 1/1/2000.
		if (!lastModification.HasValue)
		{
			ticksText = "";
		}
		else
		{
			lastModification = GetTimestamp();
			DateTime value = lastModification.Value;
			long ticks = value.Ticks;
			ticksText = ticks.ToString();
		}
		// A snippet element of the store: shortcut, text, ignorecase, creator and create_date, each
		// text passed through SecurityElement.Escape, which replaces XML characters such as < and &
		// and returns null for null, which string.Format writes as empty. Enabled, the snippet's
		// ignore-case flag, is written as "True" or "False".
		return string.Format("<snippet><shortcut>{0}</shortcut><text>{1}</text><ignorecase>{2}</ignorecase><creator>{3}</creator><create_date>{4}</create_date></snippet>", new object[]
		{
			SecurityElement.Escape(GetFirstValue()),
			SecurityElement.Escape(GetSecondValue()),
			GetEnabled(),
			SecurityElement.Escape(GetThirdValue()),
			ticksText
		});
	}
}
