namespace SSMSToolsPackFeatures.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal sealed class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager GetResourceManager() {
            if ((resourceMan == null)) {
                resourceMan = new global::System.Resources.ResourceManager("SSMSToolsPackFeatures.Properties.Resources", typeof(Resources).Assembly);
            }
            return resourceMan;
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap1() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("clone", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap2() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("dropdown", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap3() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("dropdown_disabled", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap4() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("dropdown_pressed", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap5() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("highlight_words_16x16", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap6() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("highlight_words_selection_24x24", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap7() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_16__colour_258", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap8() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_47_page_edit_153175", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap9() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_bookmark_32_282791", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap10() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_bookmark_red_32_282796", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap11() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_clone_remove_24_282716", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap12() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_cogs_32_282653", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap13() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_find_1176995", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap14() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_format_26896", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap15() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_Layout_49861", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap16() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_magic_wand_16_282814", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap17() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_magic_wand_32_282811", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap18() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_page_copy_16_282688", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap19() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_palette_32_282804", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap20() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_productivity_16_282641", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap21() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_productivity_32_282636", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap22() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_refresh_46264", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap23() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_SearchFolder_38013", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap24() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_stackoverflow_537660", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap25() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_star_11028_282840", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap26() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("if_star_9073_282836", resourceCulture)));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap27() {
            return ((System.Drawing.Bitmap)(GetResourceManager().GetObject("link", resourceCulture)));
        }
    }
}
