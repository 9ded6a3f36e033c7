using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;

/// <summary>
/// OperatorScan rule that determines if there is a serious difference between estimated rows and actual rows for an operator. 
/// </summary>
internal sealed class EstimateDeviationRule : ItemProcessor
{
    /// <summary>
    /// Run rule.
    /// </summary>
    /// <param name="op">Operator attribute list.</param>
    /// <returns>List of breakdowns found after running rule.</returns>
    public override IList<InvoiceLine> Process(PageCache op)
    {
        List<InvoiceLine> breakdown = new List<InvoiceLine>();

        if (op.GetAttributes().ContainsKey("ActualRows") && op.GetAttributes().ContainsKey("EstimateRows"))
        {
            // The plan writes its numbers in the invariant form, with a decimal point and an
            // exponent for large ones (1e+006), whatever the machine's culture.
            decimal actualRows = Decimal.Parse(op.GetAttributes()["ActualRows"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            decimal estimatedRows = Decimal.Parse(op.GetAttributes()["EstimateRows"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            // The setting is a percentage; 25 becomes 0.25.
            decimal allowedDiffForEstimatedActualRows = (decimal)EPACustomSettings.Default().DiffBetweenActualAndEstimatedForAnyOperator / 100; //Convert percentage to decimal

            //Significant diff between actual and estimated row count
            if (actualRows < estimatedRows * (1 - allowedDiffForEstimatedActualRows) || actualRows > estimatedRows * (1 + allowedDiffForEstimatedActualRows))
            {
                InvoiceLine line = new InvoiceLine();
                line.SetWeight(IntConstants.fp(12));
                line.SetLabel(string.Format("Operator has actual row count ({0}) and estimated row count ({1}) that differ by more than " + EPACustomSettings.Default().DiffBetweenActualAndEstimatedForAnyOperator.ToString("") + "%.", actualRows, estimatedRows));
                line.SetCategory("This could be because statistics are out of date." + Environment.NewLine + "Consider rebuilding table indexes or statistics.");
                breakdown.Add(line);
            }
        }

        return breakdown;
    }
}
