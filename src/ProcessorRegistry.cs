using System;
using System.Collections.Generic;

[global::PostSharp.Patterns.Diagnostics.Log]
internal sealed class ProcessorRegistry : PlanPanel
{
    private List<AnalysisRuleBase> _rules = new List<AnalysisRuleBase>();
    private List<ItemProcessor> _processors = new List<ItemProcessor>();

    public ProcessorRegistry()
    {
        foreach (Type type in typeof(PlanPanel).Assembly.GetTypes())
        {
            if (!type.IsClass || type.IsAbstract)
                continue;

            if (typeof(ItemProcessor).IsAssignableFrom(type))
                _processors.Add(Activator.CreateInstance(type) as ItemProcessor);

            if (typeof(AnalysisRuleBase).IsAssignableFrom(type))
                _rules.Add(Activator.CreateInstance(type) as AnalysisRuleBase);
        }
    }

    [global::PostSharp.Patterns.Diagnostics.Log(AttributeExclude = true)]
    public override IDictionary<long, IList<InvoiceLine>> ProcessAll(IList<PageCache> operators)
    {
        Dictionary<long, IList<InvoiceLine>> result = new Dictionary<long, IList<InvoiceLine>>();
        // Key -1 collects the rule results that span all operators. It is always present, even when
        // empty.
        result[-1L] = new List<InvoiceLine>();

        foreach (AnalysisRuleBase rule in _rules)
        {
            IList<InvoiceLine> lines = rule.Analyze(operators);
            if (lines.Count > 0)
                (result[-1L] as List<InvoiceLine>).AddRange(lines);
        }

        // An operator whose processors produce no lines gets no entry. Operators are keyed by
        // GetNodeId(), so two operators with the same NodeId keep only the later one's lines.
        foreach (PageCache op in operators)
        {
            IList<InvoiceLine> lines = ProcessOperator(op);
            if (lines.Count <= 0)
                continue;
            result[op.GetNodeId()] = lines;
        }
        return result;
    }

    private IList<InvoiceLine> ProcessOperator(PageCache op)
    {
        List<InvoiceLine> lines = new List<InvoiceLine>();
        // Lines are appended in the order the processors were found during the type scan.
        foreach (ItemProcessor processor in _processors)
        {
            lines.AddRange(processor.Process(op));
        }
        return lines;
    }
}
