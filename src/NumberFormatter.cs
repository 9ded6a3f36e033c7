internal sealed class NumberFormatter
{
    public NumberFormatter()
    {
    }

    internal static string FormatScaled(double dblInput)
    {
        // Convert.ToInt32 rounds halves to even and throws OverflowException outside int range;
        // 2.5 gives "250EUR".
        int intCurrency = System.Convert.ToInt32(dblInput * 100);

        string txtResult = intCurrency + "EUR";
        return txtResult;
    }
}
