// Stand-in for the aspect holders that PostSharp generates (not served): each static field is the
// logging aspect of one woven method of src/, named after its holder and field.
using PostSharp.Patterns.Diagnostics;

public static class AspectHolder27
{
    public static LogAttribute b;
    public static void Initialize() => b = new LogAttribute("AspectHolder27.b");
}

public static class AspectHolder28
{
    public static LogAttribute h, j;
    public static void Initialize()
    {
        h = new LogAttribute("AspectHolder28.h");
        j = new LogAttribute("AspectHolder28.j");
    }
}

public static class AspectHost14
{
    public static LogAttribute b, f, h, n, p, t, v, z;
    public static void Initialize()
    {
        b = new LogAttribute("AspectHost14.b"); f = new LogAttribute("AspectHost14.f");
        h = new LogAttribute("AspectHost14.h"); n = new LogAttribute("AspectHost14.n");
        p = new LogAttribute("AspectHost14.p"); t = new LogAttribute("AspectHost14.t");
        v = new LogAttribute("AspectHost14.v"); z = new LogAttribute("AspectHost14.z");
    }
}

public static class AspectsCore
{
    public static LogAttribute d, f, h, j, l;
    public static void a()
    {
        d = new LogAttribute("AspectsCore.d"); f = new LogAttribute("AspectsCore.f");
        h = new LogAttribute("AspectsCore.h"); j = new LogAttribute("AspectsCore.j");
        l = new LogAttribute("AspectsCore.l");
    }
}

public static class AspectsEval
{
    public static LogAttribute f, h, p;
    public static void a()
    {
        f = new LogAttribute("AspectsEval.f"); h = new LogAttribute("AspectsEval.h");
        p = new LogAttribute("AspectsEval.p");
    }
}

public static class AspectsUp
{
    public static LogAttribute b;
    public static void a() => b = new LogAttribute("AspectsUp.b");
}

public static class PanelAspects
{
    public static LogAttribute b, d, f;
    public static void a()
    {
        b = new LogAttribute("PanelAspects.b"); d = new LogAttribute("PanelAspects.d");
        f = new LogAttribute("PanelAspects.f");
    }
}

public static class ReadoutAspects
{
    public static LogAttribute b, d, f;
    public static void a()
    {
        b = new LogAttribute("ReadoutAspects.b"); d = new LogAttribute("ReadoutAspects.d");
        f = new LogAttribute("ReadoutAspects.f");
    }
}

public static class MethodCacheHolder20
{
    public static LogAttribute KeyDownAspect, InitializeComponentAspect;
    public static void Initialize()
    {
        KeyDownAspect = new LogAttribute("KeyCloseForm.OnKeyDown");
        InitializeComponentAspect = new LogAttribute("KeyCloseForm.InitializeComponent");
    }
}

public static class MethodCacheHolder62
{
    public static LogAttribute AppendGoLineToSqlScriptAspect, CreateIdTableAspect, ExecuteDataSyncAspect,
        FilterChangesDataTablesAspect, FilterDataTableAspect, FilterDeletedDataTableAspect, GetColumnTypeAspect,
        GetExceptionMessageAspect, GetTableScriptTableAspect, MakeSearchPatternAspect,
        MakeUpdatingImportStringAspect, PerformChangesAspect, PerformUpdateImportAspect;

    public static void Initialize()
    {
        AppendGoLineToSqlScriptAspect = new LogAttribute("ReportBuilder.AppendGoLineToSqlScript");
        CreateIdTableAspect = new LogAttribute("ReportBuilder.CreateIdTable");
        ExecuteDataSyncAspect = new LogAttribute("ReportBuilder.ExecuteDataSync");
        FilterChangesDataTablesAspect = new LogAttribute("ReportBuilder.FilterChangesDataTables");
        FilterDataTableAspect = new LogAttribute("ReportBuilder.FilterDataTable");
        FilterDeletedDataTableAspect = new LogAttribute("ReportBuilder.FilterDeletedDataTable");
        GetColumnTypeAspect = new LogAttribute("ReportBuilder.GetColumnType");
        GetExceptionMessageAspect = new LogAttribute("ReportBuilder.GetExceptionMessage");
        GetTableScriptTableAspect = new LogAttribute("ReportBuilder.GetTableScriptTable");
        MakeSearchPatternAspect = new LogAttribute("ReportBuilder.MakeSearchPattern");
        MakeUpdatingImportStringAspect = new LogAttribute("ReportBuilder.MakeUpdatingImportString");
        PerformChangesAspect = new LogAttribute("ReportBuilder.PerformChanges");
        PerformUpdateImportAspect = new LogAttribute("ReportBuilder.PerformUpdateImport");
    }
}
