/*
 * Defines command keys as constants whose values equal their names, so registering and looking up
 * a command use one shared string.
 */
namespace LANBEREL.Infrastructure.Module.Constants
{
    /// <summary>
    /// Ключи команд представления импорта отчетности.
    /// </summary>
    public static class StringKeyCommandKeys
    {
        public const string OpenDialog = "OpenDialog";

        public const string DoImportPfr = "DoImportPfr";

        public const string GoBack = "GoBack";

        public const string CheckDocuments = "CheckDocuments";

        public const string ChangeCheck = "ChangeCheck";

        public const string SendDocuments = "SendDocuments";

        public const string RemoveDocument = "RemoveDocument";

        /// <summary>
        /// Unlike most keys, the edit and view keys keep the Command suffix in their value, so
        /// lookups must use these exact strings.
        /// </summary>
        public const string EditDocumentCommand = "EditDocumentCommand";

        public const string ViewDocumentCommand = "ViewDocumentCommand";

        public const string CheckDocument = "CheckDocument";

        public const string RemoveCheckedDocuments = "RemoveCheckedDocuments";
    }
}
