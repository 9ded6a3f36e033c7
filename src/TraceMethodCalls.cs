using System;

namespace SSMSToolsPack.Aspects
{
    /// <summary>
    /// The tracing aspect of a class: each of its methods is a traced call. The build weaves no
    /// aspects, so the attribute marks the class only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class TraceMethodCallsAttribute : Attribute
    {
    }
}
