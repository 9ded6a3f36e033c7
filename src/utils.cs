using System;
using System.Diagnostics;
using System.Reflection;

internal sealed class DelegateInvoker : InvokerBase
{
	private Delegate handler;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long ticks;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool enabled;

	public long Ticks
	{
		get
		{
			return ticks;
		}
	}

	public bool IsReady
	{
		get
		{
			bool ready = true;
			return ready;
		}
	}

	public bool IsEnabled
	{
		get
		{
			return enabled;
		}
		set
		{
			enabled = value;
		}
	}

	public DelegateInvoker(Delegate target, bool isEnabled)
	{
		handler = target;
		IsEnabled = isEnabled;
	}

	public object Invoke(object instance, object[] args)
	{
		object result = handler.DynamicInvoke(args);
		return result;
	}
}

internal sealed class AttributeRecord : AttributeBase
{
	public int flags;

	public ArgumentInfo[] argumentValues;

	public ParameterInfo[] arguments;

	public int maxDepth;

	public long timestamp;

	public object source;

	public object target;

	public string name;

	public bool isPublic;

	internal DeclaringTypeInfo declaringType;

	internal System.Reflection.MethodBase method;

	public bool IsAsync()
	{
		bool result = (flags & 32) == 32;
		return result;
	}

	public void SetAsync(bool value)
	{
		if (value)
		{
			flags |= 32;
		}
		else
		{
			flags &= -33;
		}
	}

	public bool IsVirtual()
	{
		bool result = (flags & 64) == 64;
		return result;
	}

	public void SetVirtual(bool value)
	{
		if (value)
		{
			flags |= 64;
		}
		else
		{
			flags &= -65;
		}
	}

	public bool IsNoInlining()
	{
		bool result = (flags & 16) == 16;
		return result;
	}

	public void SetNoInlining(bool value)
	{
		if (value)
		{
			flags |= 16;
		}
		else
		{
			flags &= -17;
		}
	}

	public bool IsSynchronized()
	{
		bool result = (flags & 256) == 256;
		return result;
	}

	public void SetSynchronized(bool value)
	{
		if (value)
		{
			flags |= 256;
		}
		else
		{
			flags &= -257;
		}
	}

	public bool IsPinned()
	{
		bool result = (flags & 512) == 512;
		return result;
	}

	public void SetPinned(bool value)
	{
		if (value)
		{
			flags |= 512;
		}
		else
		{
			flags &= -513;
		}
	}

	public bool IsSerializable()
	{
		bool result = (flags & 128) == 128;
		return result;
	}

	public void SetSerializable(bool value)
	{
		if (value)
		{
			flags |= 128;
		}
		else
		{
			flags &= -129;
		}
	}

	public AttributeRecord(string attributeName)
		: base(attributeName)
	{
		maxDepth = 8;
	}
}

internal sealed class CompactMember : MemberBase
{
	public override int ParameterCount
	{
		get
		{
			int count = 3;
			return count;
		}
	}

	public override bool IsSealed
	{
		get
		{
			bool sealedMember = true;
			return sealedMember;
		}
	}

	public override string Description
	{
		get
		{
			string text = base.Description + StringResources.dl("", 58500);
			return text;
		}
	}

	public CompactMember(ArgumentInfo info)
		: base(info)
	{
	}
}
