/// <summary>
/// Holds one option's key, value, description and enabled flag, each with an unchecked getter and
/// setter.
/// </summary>
internal sealed class OptionEntry
{
	private string key;

	private string value;

	private string description;

	private bool enabled;

	internal string GetKey()
	{
		return this.key;
	}

	internal void SetKey(string value)
	{
		this.key = value;
	}

	internal string GetValue()
	{
		return this.value;
	}

	internal void SetValue(string value)
	{
		this.value = value;
	}

	internal string GetDescription()
	{
		return this.description;
	}

	internal void SetDescription(string value)
	{
		this.description = value;
	}

	internal bool GetEnabled()
	{
		return this.enabled;
	}

	internal void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	/// <summary>
	/// Displays the entry by its value, not its key; this gives null if SetValue was never called.
	/// </summary>
	public override string ToString()
	{
		return this.GetValue();
	}
}
