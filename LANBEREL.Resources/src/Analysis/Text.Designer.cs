namespace LANBEREL.Resources.Analysis {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Text {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Text() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LANBEREL.Resources.Analysis.Text", typeof(Text).Assembly);
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string FinanctialStabilityText {
            get {
                return ResourceManager.GetString("FinanctialStabilityText", resourceCulture);
            }
        }
        public static string K1_Text {
            get {
                return ResourceManager.GetString("K1_Text", resourceCulture);
            }
        }
        public static string K2_Text {
            get {
                return ResourceManager.GetString("K2_Text", resourceCulture);
            }
        }
        public static string K3_Text {
            get {
                return ResourceManager.GetString("K3_Text", resourceCulture);
            }
        }
        public static string K4_Text {
            get {
                return ResourceManager.GetString("K4_Text", resourceCulture);
            }
        }
        public static string K5_Text {
            get {
                return ResourceManager.GetString("K5_Text", resourceCulture);
            }
        }
        public static string K6_Text {
            get {
                return ResourceManager.GetString("K6_Text", resourceCulture);
            }
        }
        public static string Report_BusinessActivityText {
            get {
                return ResourceManager.GetString("Report_BusinessActivityText", resourceCulture);
            }
        }
        public static string Report_DynamicFactorsText {
            get {
                return ResourceManager.GetString("Report_DynamicFactorsText", resourceCulture);
            }
        }
        public static string Report_FinancialResultsText {
            get {
                return ResourceManager.GetString("Report_FinancialResultsText", resourceCulture);
            }
        }
        public static string Report_FinancialSoundnessText {
            get {
                return ResourceManager.GetString("Report_FinancialSoundnessText", resourceCulture);
            }
        }
        public static string Report_LiquidityBalanceText {
            get {
                return ResourceManager.GetString("Report_LiquidityBalanceText", resourceCulture);
            }
        }
        public static string Report_MarketStabilityText {
            get {
                return ResourceManager.GetString("Report_MarketStabilityText", resourceCulture);
            }
        }
        public static string Report_RentabilityAnalysisText {
            get {
                return ResourceManager.GetString("Report_RentabilityAnalysisText", resourceCulture);
            }
        }
        public static string Report_SolvencyText {
            get {
                return ResourceManager.GetString("Report_SolvencyText", resourceCulture);
            }
        }
        public static string Report_ValuationOfNetAssetsText {
            get {
                return ResourceManager.GetString("Report_ValuationOfNetAssetsText", resourceCulture);
            }
        }
        public static string КлассСКС_I {
            get {
                return ResourceManager.GetString("КлассСКС_I", resourceCulture);
            }
        }
        public static string КлассСКС_II {
            get {
                return ResourceManager.GetString("КлассСКС_II", resourceCulture);
            }
        }
        public static string КлассСКС_III {
            get {
                return ResourceManager.GetString("КлассСКС_III", resourceCulture);
            }
        }
        public static string КлассФС_I {
            get {
                return ResourceManager.GetString("КлассФС_I", resourceCulture);
            }
        }
        public static string КлассФС_II {
            get {
                return ResourceManager.GetString("КлассФС_II", resourceCulture);
            }
        }
        public static string КлассФС_III {
            get {
                return ResourceManager.GetString("КлассФС_III", resourceCulture);
            }
        }
        public static string КлассФС_IV {
            get {
                return ResourceManager.GetString("КлассФС_IV", resourceCulture);
            }
        }
        public static string КлассФС_V {
            get {
                return ResourceManager.GetString("КлассФС_V", resourceCulture);
            }
        }
        public static string КлассФС_VI {
            get {
                return ResourceManager.GetString("КлассФС_VI", resourceCulture);
            }
        }
        public static string КлассФУ_I {
            get {
                return ResourceManager.GetString("КлассФУ_I", resourceCulture);
            }
        }
        public static string КлассФУ_II {
            get {
                return ResourceManager.GetString("КлассФУ_II", resourceCulture);
            }
        }
        public static string КлассФУ_III {
            get {
                return ResourceManager.GetString("КлассФУ_III", resourceCulture);
            }
        }
        public static string КлассФУ_IV {
            get {
                return ResourceManager.GetString("КлассФУ_IV", resourceCulture);
            }
        }
    }
}
