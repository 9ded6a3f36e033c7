using System.Collections.Generic;

using SSMSToolsPack.Aspects;

/// <summary>
/// Every getter and setter below is a traced call, so plain field access inside this class would
/// bypass the tracing aspect.
/// </summary>
[TraceMethodCalls]
internal sealed class PageCache
{
	private Dictionary<string, string> mAttributes;

	private long mNodeId;

	private string mName;

	public Dictionary<string, string> GetAttributes()
	{
		return mAttributes;
	}

	/// <summary>
	/// Stores the caller's dictionary as is, so later changes the caller makes to it show through
	/// GetAttributes.
	/// </summary>
	public void SetAttributes(Dictionary<string, string> attributes)
	{
		mAttributes = attributes;
	}

	public long GetNodeId()
	{
		return mNodeId;
	}

	public void SetNodeId(long nodeId)
	{
		mNodeId = nodeId;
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
