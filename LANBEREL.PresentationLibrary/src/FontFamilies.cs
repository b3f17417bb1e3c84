/*
 * Exposes each themed font family as a static property whose getter reads through
 * ThemeResources.Get, with ThemeResources.ParseFontFamily as the converter, and whose setter
 * writes through ThemeResources.Set. Each property uses its own name as the key, so reads and
 * writes for one member always meet on the same entry. The class has no fields; every value lives
 * behind ThemeResources. Only DefaultFontFamily and DesignFontFamily pass a third argument, a
 * family name string, to Get.
 */
using System.Windows.Media;
using LANBEREL.PresentationLibrary.Themes;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Font families of the current theme, written by ThemesManager and published as application resources
    /// under the member names.
    /// </summary>
    public static class FontFamilies
    {
        /// <summary>
        /// The key string must stay identical to the property name, because the values are
        /// published under the member names. Renaming a property without its string, or the
        /// reverse, makes the C# member and the published resource name differ.
        /// </summary>
        public static FontFamily AdditionalTabsFontFamily { get { return ThemeResources.Get("AdditionalTabsFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("AdditionalTabsFontFamily", value); } }
        /// <summary>
        /// This is one of only two getters that pass a family name as a third argument to Get. The
        /// other members pass none, so what they return for a key with no value rests entirely on
        /// Get.
        /// </summary>
        public static FontFamily DefaultFontFamily { get { return ThemeResources.Get("DefaultFontFamily", ThemeResources.ParseFontFamily, "Segoe UI"); } set { ThemeResources.Set("DefaultFontFamily", value); } }
        /// <summary>
        /// Passes its own family name in the same position as DefaultFontFamily, so the two members
        /// do not share a fallback.
        /// </summary>
        public static FontFamily DesignFontFamily { get { return ThemeResources.Get("DesignFontFamily", ThemeResources.ParseFontFamily, "Segoe UI Light"); } set { ThemeResources.Set("DesignFontFamily", value); } }
        public static FontFamily DirtyTreeNodeHeaderFontFamily { get { return ThemeResources.Get("DirtyTreeNodeHeaderFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("DirtyTreeNodeHeaderFontFamily", value); } }
        public static FontFamily FieldsCaptionFontFamily { get { return ThemeResources.Get("FieldsCaptionFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("FieldsCaptionFontFamily", value); } }
        public static FontFamily FieldsTextFontFamily { get { return ThemeResources.Get("FieldsTextFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("FieldsTextFontFamily", value); } }
        public static FontFamily HeadersFontFamily { get { return ThemeResources.Get("HeadersFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("HeadersFontFamily", value); } }
        public static FontFamily LeftMenuFontFamily { get { return ThemeResources.Get("LeftMenuFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("LeftMenuFontFamily", value); } }
        public static FontFamily LeftSubMenuFontFamily { get { return ThemeResources.Get("LeftSubMenuFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("LeftSubMenuFontFamily", value); } }
        public static FontFamily LinksFontFamily { get { return ThemeResources.Get("LinksFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("LinksFontFamily", value); } }
        public static FontFamily MainTabsFontFamily { get { return ThemeResources.Get("MainTabsFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("MainTabsFontFamily", value); } }
        public static FontFamily ModuleTreeHeaderFontFamily { get { return ThemeResources.Get("ModuleTreeHeaderFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("ModuleTreeHeaderFontFamily", value); } }
        public static FontFamily TableCaptionFontFamily { get { return ThemeResources.Get("TableCaptionFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("TableCaptionFontFamily", value); } }
        public static FontFamily TableFontFamily { get { return ThemeResources.Get("TableFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("TableFontFamily", value); } }
        public static FontFamily TreeCaptionFontFamily { get { return ThemeResources.Get("TreeCaptionFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("TreeCaptionFontFamily", value); } }
        public static FontFamily TreeNodeHeaderFontFamily { get { return ThemeResources.Get("TreeNodeHeaderFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("TreeNodeHeaderFontFamily", value); } }
        public static FontFamily WatermarkFontFamily { get { return ThemeResources.Get("WatermarkFontFamily", ThemeResources.ParseFontFamily); } set { ThemeResources.Set("WatermarkFontFamily", value); } }
    }
}
