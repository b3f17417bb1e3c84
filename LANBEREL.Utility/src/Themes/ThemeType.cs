using LANBEREL.Utility.Reflection;

namespace LANBEREL.Utility.Themes
{
    /// <summary>
    /// Цветовая схема приложения. В настройках хранится строковым значением.
    /// </summary>
    public enum ThemeType
    {
        /// <summary>Схема по умолчанию</summary>
        [StringValue("PublicDefault")]
        PublicDefault = 0,

        /// <summary>Схема пользователя</summary>
        [StringValue("New")]
        New,

        [StringValue("Glamorous")]
        Glamorous,

        [StringValue("Contrast")]
        Contrast,

        [StringValue("Lime")]
        Lime,

        [StringValue("NewYears")]
        NewYears,

        [StringValue("March8")]
        March8,

        [StringValue("Mint")]
        Mint
    }
}
