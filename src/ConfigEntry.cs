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
		// Fields are name, code, enabled, author and ticks, in that order. SecurityElement.Escape
		// replaces XML characters such as < and &, and returns null for null, which string.Format
		// writes as an empty field. Enabled is written as "True" or "False".
		return string.Format("{0},{1},{2},{3},{4}", new object[]
		{
			SecurityElement.Escape(GetFirstValue()),
			SecurityElement.Escape(GetSecondValue()),
			GetEnabled(),
			SecurityElement.Escape(GetThirdValue()),
			ticksText
		});
	}
}
