partial class ErrorDialog
{
    /// <summary>
    /// Set by the four-argument constructor; the cancel handler calls GetFirst on it.
    /// </summary>
    private LicenseCheck _parent;
}
