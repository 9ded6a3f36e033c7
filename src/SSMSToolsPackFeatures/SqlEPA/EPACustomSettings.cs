namespace SSMSToolsPackFeatures.SqlEPA
{
    /// <summary>
    /// The execution plan analysis's settings, kept per user: the limits of its rules and the start
    /// of its findings view.
    /// </summary>
    internal sealed class EPACustomSettings : global::AddinSettings
    {
        private static EPACustomSettings defaultInstance = ((EPACustomSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new EPACustomSettings())));

        public static EPACustomSettings Default()
        {
            return defaultInstance;
        }

        /// <summary>The compile memory above which a plan is reported.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public int MaxCompileMemory
        {
            get { return ((int)(this[nameof(MaxCompileMemory)])); }
            set { this[nameof(MaxCompileMemory)] = value; }
        }

        /// <summary>How far, in percent, an operator's actual rows may stray from its estimate.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int DiffBetweenActualAndEstimatedForAnyOperator
        {
            get { return ((int)(this[nameof(DiffBetweenActualAndEstimatedForAnyOperator)])); }
            set { this[nameof(DiffBetweenActualAndEstimatedForAnyOperator)] = value; }
        }

        /// <summary>The rows above which an operator's row count is reported.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public int HighNumberOfRows
        {
            get { return ((int)(this[nameof(HighNumberOfRows)])); }
            set { this[nameof(HighNumberOfRows)] = value; }
        }

        /// <summary>The rows above which a sort is reported.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100000")]
        public int MaxRowsForSort
        {
            get { return ((int)(this[nameof(MaxRowsForSort)])); }
            set { this[nameof(MaxRowsForSort)] = value; }
        }

        /// <summary>The operators above which a plan is reported.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int MaxNumberOfPlanOperators
        {
            get { return ((int)(this[nameof(MaxNumberOfPlanOperators)])); }
            set { this[nameof(MaxNumberOfPlanOperators)] = value; }
        }

        /// <summary>The findings view's slider position at start, in percent.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SliderStartingPercentage
        {
            get { return ((int)(this[nameof(SliderStartingPercentage)])); }
            set { this[nameof(SliderStartingPercentage)] = value; }
        }

        /// <summary>The operator property that the search offers first.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DefaultOperatorComparisonPropertyIndex
        {
            get { return ((int)(this[nameof(DefaultOperatorComparisonPropertyIndex)])); }
            set { this[nameof(DefaultOperatorComparisonPropertyIndex)] = value; }
        }
    }
}
