using System.Collections.Generic;

using SSMSToolsPack.Aspects;

/// <summary>
/// Every getter and setter below is a traced call, so plain field access inside this class would
/// bypass the tracing aspect.
/// </summary>
[TraceMethodCalls]
internal sealed class PageCache
{
	private Dictionary<string, string> mPages;

	private long mCount;

	private string mName;

	public Dictionary<string, string> GetPages()
	{
		return mPages;
	}

	/// <summary>
	/// Stores the caller's dictionary as is, so later changes the caller makes to it show through
	/// GetPages.
	/// </summary>
	public void SetPages(Dictionary<string, string> pages)
	{
		mPages = pages;
	}

	public long GetCount()
	{
		return mCount;
	}

	public void SetCount(long count)
	{
		mCount = count;
	}

	public string GetName()
	{
		return mName;
	}

	public void SetName(string name)
	{
		mName = name;
	}

	public PageCache()
	{
	}
}
