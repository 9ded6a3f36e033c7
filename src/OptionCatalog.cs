/*
 * Builds one static catalog of fifteen option entries, filled by the static constructor before
 * first use of the type. Each entry's key and value come from StringLookup.fi by number. The
 * enabled flag is the result of IntConstants.fm compared with zero. CreateEntry is the single
 * place that turns those four pieces into an OptionEntry through its setters.
 */
using System;
using System.Collections.Generic;

internal sealed class OptionCatalog
{
	/// <summary>
	/// Not readonly, so any code in the assembly can replace the list or add and remove entries
	/// after initialization.
	/// </summary>
	internal static List<OptionEntry> Entries;

	static OptionCatalog()
	{
		Entries = new List<OptionEntry>();
		Entries.Add(CreateEntry(StringLookup.fi(59346), StringLookup.fi(59311), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(59323), StringLookup.fi(59319), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(59268), StringLookup.fi(59284), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(59002), StringLookup.fi(58997), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58950), StringLookup.fi(58965), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58939), StringLookup.fi(58881), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(59114), StringLookup.fi(59130), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(59080), StringLookup.fi(59076), string.Concat(StringLookup.fi(59094), Environment.NewLine, StringLookup.fi(58723)), IntConstants.fm(0) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58625), StringLookup.fi(58654), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58851), StringLookup.fi(58878), "", IntConstants.fm(0) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58824), StringLookup.fi(58842), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58795), StringLookup.fi(58789), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58806), StringLookup.fi(58779), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58468), StringLookup.fi(58481), "", IntConstants.fm(1) != 0));
		Entries.Add(CreateEntry(StringLookup.fi(58432), StringLookup.fi(58455), "", IntConstants.fm(1) != 0));
	}

	/// <summary>
	/// Arguments are stored as given, with no checks, so a null passes straight into the entry.
	/// </summary>
	private static OptionEntry CreateEntry(string key, string value, string description, bool enabled)
	{
		OptionEntry entry = new OptionEntry();
		entry.SetKey(key);
		entry.SetValue(value);
		entry.SetDescription(description);
		entry.SetEnabled(enabled);
		return entry;
	}
}
