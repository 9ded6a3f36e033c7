// Stand-in for PostSharp (not served): the runtime types that the woven code in src/ names, and the
// aspect holders it calls. Nothing is woven here; the aspect is a logging one that traces entry,
// exit and exception of the woven methods.
using System;
using System.Diagnostics;

namespace PostSharp.Aspects
{
    public enum FlowBehavior { Default, Continue, RethrowException, Return, ThrowException }

    public class Arguments
    {
        public static readonly Arguments Empty = new Arguments();
    }

    public class MethodExecutionArgs
    {
        public MethodExecutionArgs(object instance, Arguments arguments)
        {
            Instance = instance;
            Arguments = arguments;
        }

        public object Instance { get; }
        public Arguments Arguments { get; }
        public Exception Exception { get; set; }
        public FlowBehavior FlowBehavior { get; set; }
    }
}

namespace PostSharp.Aspects.Internals
{
    public class Arguments<T0> : Arguments { public T0 Arg0; }
    public class Arguments<T0, T1> : Arguments<T0> { public T1 Arg1; }
    public class Arguments<T0, T1, T2> : Arguments<T0, T1> { public T2 Arg2; }
    public class Arguments<T0, T1, T2, T3> : Arguments<T0, T1, T2> { public T3 Arg3; }
    public class Arguments<T0, T1, T2, T3, T4> : Arguments<T0, T1, T2, T3> { public T4 Arg4; }
    public class Arguments<T0, T1, T2, T3, T4, T5> : Arguments<T0, T1, T2, T3, T4> { public T5 Arg5; }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class DebuggerAspectGeneratedCodeAttribute : Attribute { }
}

namespace PostSharp.Extensibility
{
    public enum MulticastInheritance { None, Strict, Multicast }
}

namespace PostSharp.Patterns.Diagnostics
{
    using PostSharp.Aspects;
    using PostSharp.Extensibility;

    /// <summary>The logging aspect: as an attribute it marks what is logged, as an instance in an
    /// aspect holder it traces the woven method it stands for.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LogAttribute : Attribute
    {
        private readonly string name;

        public LogAttribute() : this("") { }

        public LogAttribute(string name) { this.name = name; }

        public bool AttributeExclude { get; set; }
        public MulticastInheritance AttributeInheritance { get; set; }

        public void OnEntry(MethodExecutionArgs args) => Trace.WriteLine("Entering " + name);
        public void OnExit(MethodExecutionArgs args) => Trace.WriteLine("Leaving " + name);
        public void OnException(MethodExecutionArgs args) => Trace.WriteLine(name + " threw " + args.Exception);
    }
}
