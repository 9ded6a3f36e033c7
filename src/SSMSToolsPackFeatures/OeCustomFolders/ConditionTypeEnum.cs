namespace SSMSToolsPackFeatures.OeCustomFolders
{
    /// <summary>
    /// How a folder's condition tests an object's name. DynamicSQL conditions hold a LIKE pattern
    /// and its extension instead (KeyValueEntry).
    /// </summary>
    public enum ConditionTypeEnum
    {
        StartsWith,
        EndsWith,
        Contains,
        Equal,
        Regex,
        DynamicSQL
    }
}
