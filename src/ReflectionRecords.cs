using System;
using System.Diagnostics;
using System.Reflection;

/// <summary>
/// Wraps a delegate so it can be called through InvokerBase; Invoke passes only the argument array
/// to the delegate, and the instance argument is not used.
/// </summary>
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
			return true;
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
		// DynamicInvoke is late-bound, so args must match the delegate's parameters in count and
		// type, or the call throws.
		return handler.DynamicInvoke(args);
	}
}

internal sealed class AttributeRecord : AttributeBase
{
	/// <summary>
	/// Bit field behind the Is/Set pairs: 16 NoInlining, 32 Async, 64 Virtual, 128 Serializable,
	/// 256 Synchronized, 512 Pinned; each setter changes only its own bit.
	/// </summary>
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
		return (flags & 32) == 32;
	}

	public void SetAsync(bool value)
	{
		if (value)
		{
			flags |= 32;
		}
		else
		{
			// -33 is the bitwise complement of 32, so this clears only that bit; for example,
			// flags 96 (Async plus Virtual) becomes 64.
			flags &= -33;
		}
	}

	public bool IsVirtual()
	{
		return (flags & 64) == 64;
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
		return (flags & 16) == 16;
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
		return (flags & 256) == 256;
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
		return (flags & 512) == 512;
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
		return (flags & 128) == 128;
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
		// Depth limit starts at 8; every other field keeps its default until a caller assigns it.
		maxDepth = 8;
	}
}

/// <summary>
/// Member with fixed answers: always three parameters and always sealed.
/// </summary>
internal sealed class CompactMember : MemberBase
{
	public override int ParameterCount
	{
		get
		{
			return 3;
		}
	}

	public override bool IsSealed
	{
		get
		{
			return true;
		}
	}

	public override string Description
	{
		get
		{
			// Appends the text returned by StringResources.dl to the base description.
			return base.Description + StringResources.dl("", 58500);
		}
	}

	public CompactMember(ArgumentInfo info)
		: base(info)
	{
	}
}
