namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// The lookup service takes the identity document type by the same dictionary code the worker
    /// card uses (for example "21" for a passport).
    /// </summary>
    internal static class DocumentTypeMapper
    {
        public static string MapIdentityDocumentTypeToServiceDocumentType(DictionaryAdapter documentType)
        {
            return documentType == null ? null : documentType.Key;
        }
    }
}
