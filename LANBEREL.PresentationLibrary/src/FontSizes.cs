/*
 * Exposes each themed font size as a static double property that reads through ThemeResources.Get,
 * with ThemeResources.ParseSize as the converter, and writes through ThemeResources.Set. Each
 * property uses its own name as the key. The class has no fields, so the stored values live only
 * behind ThemeResources. No getter here passes a fallback argument, unlike the default and design
 * members of FontFamilies, so what a read yields for an unset key depends on Get alone.
 */
using System.Windows.Media;
using LANBEREL.PresentationLibrary.Themes;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Font sizes of the current theme, written by ThemesManager and published as application resources
    /// under the member names.
    /// </summary>
    public static class FontSizes
    {
        /// <summary>
        /// This key says Pages where the matching font family key says Tabs
        /// (AdditionalTabsFontFamily), and MainPagesFontSize differs from MainTabsFontFamily in the
        /// same way. Code that pairs a size with its family has to map these names by hand.
        /// </summary>
        public static double AdditionalPagesFontSize { get { return ThemeResources.Get("AdditionalPagesFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("AdditionalPagesFontSize", value); } }
        /// <summary>
        /// Keys must equal the property names, since the sizes are published under the member
        /// names. Renaming a property without its string makes the two differ.
        /// </summary>
        public static double DirtyTreeNodeHeaderFontSize { get { return ThemeResources.Get("DirtyTreeNodeHeaderFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("DirtyTreeNodeHeaderFontSize", value); } }
        public static double FieldsCaptionFontSize { get { return ThemeResources.Get("FieldsCaptionFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("FieldsCaptionFontSize", value); } }
        public static double FieldsTextFontSize { get { return ThemeResources.Get("FieldsTextFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("FieldsTextFontSize", value); } }
        public static double HeadersFontSize { get { return ThemeResources.Get("HeadersFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("HeadersFontSize", value); } }
        public static double LeftMenuFontSize { get { return ThemeResources.Get("LeftMenuFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("LeftMenuFontSize", value); } }
        public static double LeftSubMenuFontSize { get { return ThemeResources.Get("LeftSubMenuFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("LeftSubMenuFontSize", value); } }
        public static double LinksFontSize { get { return ThemeResources.Get("LinksFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("LinksFontSize", value); } }
        public static double MainPagesFontSize { get { return ThemeResources.Get("MainPagesFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("MainPagesFontSize", value); } }
        public static double ModuleTreeHeaderFontSize { get { return ThemeResources.Get("ModuleTreeHeaderFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("ModuleTreeHeaderFontSize", value); } }
        public static double TableCaptionFontSize { get { return ThemeResources.Get("TableCaptionFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("TableCaptionFontSize", value); } }
        public static double TableFontSize { get { return ThemeResources.Get("TableFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("TableFontSize", value); } }
        public static double TreeCaptionFontSize { get { return ThemeResources.Get("TreeCaptionFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("TreeCaptionFontSize", value); } }
        public static double TreeNodeHeaderFontSize { get { return ThemeResources.Get("TreeNodeHeaderFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("TreeNodeHeaderFontSize", value); } }
        public static double WatermarkFontSize { get { return ThemeResources.Get("WatermarkFontSize", ThemeResources.ParseSize); } set { ThemeResources.Set("WatermarkFontSize", value); } }
    }
}
