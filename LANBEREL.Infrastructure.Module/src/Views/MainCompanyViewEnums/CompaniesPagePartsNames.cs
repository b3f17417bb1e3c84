using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Module.Views.MainCompanyViewEnums
{
    /// <summary>
    /// Tabs of the companies page. StringValue holds the caption shown for each tab, so renaming a
    /// member does not change its text.
    /// </summary>
    public enum CompaniesPagePartsNames
    {
        /// <summary>
        /// Активные компании
        /// </summary>
        [StringValue("Активные компании")]
        ActiveCompaniesPart,

        /// <summary>
        /// Архивные компании
        /// </summary>
        [StringValue("Архивные компании")]
        ArchiveCompaniesPart,

        /// <summary>
        /// Добавить компанию
        /// </summary>
        [StringValue("Добавить компанию")]
        AddCompanyPart
    }
}
