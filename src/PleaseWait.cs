/// <summary>
/// The work that PleaseWaitForm runs while it shows.
/// </summary>
internal static class PleaseWait
{
    /// <summary>Work on a message and an option.</summary>
    internal delegate void Work(string message, bool option);
}
