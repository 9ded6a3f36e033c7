/*
 * Holds a name, label, description, active flag and offset as public mutable fields with no logic
 * of their own. The parameterless constructor's empty body runs inside an aspect from
 * AspectHolder27: OnEntry first, OnException on failure, and OnExit in every case, while the
 * static constructor initializes AspectHolder27 before the first instance is built.
 */
using System;
using System.Diagnostics.CodeAnalysis;
internal sealed class ExecutionTrackedRecord
{
    public string Name;
    public string Label;
    public string Description;
    public bool IsActive;
    public int Offset;
    public ExecutionTrackedRecord()
    {
        {
            PostSharp.Aspects.MethodExecutionArgs _os_b = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
            AspectHolder27.b.OnEntry(_os_b);
            try
            {
                return;
            }
            catch (Exception _os_ex)
            {
                _os_b.Exception = _os_ex;
                AspectHolder27.b.OnException(_os_b);
                // The FlowBehavior that OnException leaves decides the outcome; Return and
                // Continue clear the exception, so construction then completes normally.
                switch (_os_b.FlowBehavior)
                {
                    case PostSharp.Aspects.FlowBehavior.Default:
                    case PostSharp.Aspects.FlowBehavior.RethrowException:
                        throw;

                    case PostSharp.Aspects.FlowBehavior.Return:
                    case PostSharp.Aspects.FlowBehavior.Continue:
                        _os_b.Exception = null;
                        break;

                    case PostSharp.Aspects.FlowBehavior.ThrowException:
                        throw _os_b.Exception;
                }
            }
            finally
            {
                AspectHolder27.b.OnExit(_os_b);
            }
        }
    }
    [global::PostSharp.Aspects.Internals.DebuggerAspectGeneratedCode]
    static ExecutionTrackedRecord()
    {
        AspectHolder27.Initialize();
    }
}
