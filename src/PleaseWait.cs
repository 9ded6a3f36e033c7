/// <summary>
/// The work that PleaseWaitForm runs while it shows.
/// </summary>
internal static class fw
{
    /// <summary>Work on a message and an option.</summary>
    internal delegate void vv(string message, bool option);
}
