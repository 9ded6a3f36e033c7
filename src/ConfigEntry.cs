using System;
using System.Security;

internal sealed class ConfigEntry
{
	private string name;

	private string code;

	private bool ignoreCase;

	private string author;

	private DateTime? lastModification;

	/// <summary>
	/// This defaults the author to empty text and leaves the timestamp unset.
	/// </summary>
	public ConfigEntry(string name, string code, bool ignoreCase)
		: this(name, code, ignoreCase, "", default(DateTime?))
	{
	}

	public ConfigEntry(string name, string code, bool ignoreCase, string author, DateTime? lastModification)
	{
		this.SetName(name);
		this.SetCode(code);
		this.SetIgnoreCase(ignoreCase);
		this.SetAuthor(author);
		this.SetTimestamp(lastModification);
	}

	public string GetName()
	{
		return this.name;
	}

	private void SetName(string value)
	{
		this.name = value;
	}

	public string GetCode()
	{
		return this.code;
	}

	private void SetCode(string value)
	{
		this.code = value;
	}

	public bool GetIgnoreCase()
	{
		return this.ignoreCase;
	}

	private void SetIgnoreCase(bool value)
	{
		this.ignoreCase = value;
	}

	public string GetAuthor()
	{
		return this.author;
	}

	private void SetAuthor(string value)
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
			ticksText = lastModification.Value.Ticks.ToString();
		}
		// A snippet element of the store: shortcut, text, ignorecase, creator and create_date, each
		// text passed through SecurityElement.Escape, which replaces XML characters such as < and &
		// and returns null for null, which string.Format writes as empty. The ignore-case flag is
		// written as "True" or "False".
		return string.Format("<snippet><shortcut>{0}</shortcut><text>{1}</text><ignorecase>{2}</ignorecase><creator>{3}</creator><create_date>{4}</create_date></snippet>", new object[]
		{
			SecurityElement.Escape(GetName()),
			SecurityElement.Escape(GetCode()),
			GetIgnoreCase(),
			SecurityElement.Escape(GetAuthor()),
			ticksText
		});
	}
}
