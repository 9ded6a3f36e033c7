namespace SSMSToolsPackFeatures.GridDataOperations
{
    /// <summary>The texts of the grid panes.</summary>
    internal static class Resources
    {
        internal const string SettingsContextKey = "Feature";
        internal const string SettingsContextValue = "GridDataOperations";

        /// <summary>A grid by its number ({0}) and its query window's caption ({1}).</summary>
        internal const string GridName = "Grid {0} of {1}";
        internal const string Menu = "Focused Grids";
        internal const string MultyResetGridName = "Grid of ";
        internal const string GridContinue = "Following the grid of ";
    }

    /// <summary>The texts that the add-in's features share.</summary>
    internal static class GlobalResources
    {
        internal const string FunctionalitiesYouCanUse = "This feature is turned off in its settings.";
        internal const string GridDataOperations = "Grid Data Operations";
    }
}
