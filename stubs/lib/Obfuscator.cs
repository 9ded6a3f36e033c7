// Stand-in for the obfuscator's runtime (not served). The add-in hides its own strings, numbers and
// some method bodies behind these calls, and the hidden data is not in the source: nothing is
// decoded here. A string lookup returns "s" followed by its id, a number lookup returns the id
// itself in the type asked for, and a virtualized method body cannot run.
using System;
using System.IO;

public static class StringLookup
{
    public static string fi(int id) => "s" + id;
    public static string Get(int id) => "s" + id;
}

public static class StringResources
{
    public static string dl(string text, int id) => "s" + id;
}

public static class IntConstants
{
    public static int fm(int id) => id;
    public static int Get(int id) => id;
    public static int GetInt(int id) => id;
    public static long fn(int id) => id;
    public static float fo(int id) => id;
    public static float GetFloat(int id) => id;
    public static double fp(int id) => id;
    public static double GetDouble(int id) => id;
}

public static class MethodDispatcher
{
    public static object p(int id, object unused, object instance, object[] arguments)
    {
        throw new NotSupportedException("The body of virtualized method " + id + " is not in the source.");
    }
}

public static class Silent
{
    /// <summary>This machine's identifier, as the system keeps it.</summary>
    public static string MachineGuid
    {
        get
        {
            const string machineId = "/etc/machine-id";
            return File.Exists(machineId) ? File.ReadAllText(machineId).Trim() : Environment.MachineName;
        }
    }
}
