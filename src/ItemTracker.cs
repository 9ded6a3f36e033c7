/*
 * Holds a duplicate-free string list with a count and label fixed at construction, and a flag that
 * becomes true once any new item is added with a true value.
 */
using System;
using System.Collections.Generic;

sealed class ItemTracker
{
	public ItemTracker(int count, string label)
	{
		items = new List<string>();
		SetCount(count);
		SetLabel(label);
	}

	public int GetCount()
	{
		return this.count;
	}

	private void SetCount(int value)
	{
		this.count = value;
	}

	public string GetLabel()
	{
		return this.label;
	}

	private void SetLabel(string value)
	{
		this.label = value;
	}

	public bool GetFlag()
	{
		return this.flag;
	}

	private void SetFlag(bool value)
	{
		this.flag = value;
	}

	public string JoinItems()
	{
		return string.Join(StringLookup.fi(24599), (IEnumerable<string>)items);
	}

	public void AddItem(string item, bool flagValue)
	{
		// Duplicates return early, leaving both the list and the flag unchanged.
		if (items.Contains(item))
		{
			return;
		}

		items.Add(item);

		// Once true, the flag stays true.
		if (!this.GetFlag())
		{
			this.SetFlag(flagValue);
		}
	}

	private List<string> items;
	private int count;
	private string label;
	private bool flag;
}
