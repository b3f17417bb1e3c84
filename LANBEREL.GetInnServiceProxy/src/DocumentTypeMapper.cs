namespace LANBEREL.GetInnServiceProxy.Utils
{
    /// <summary>
    /// Переводит тип документа, удостоверяющего личность, из справочника в код типа документа сервиса
    /// </summary>
    public static class DocumentTypeMapper
    {
        /// <summary>
        /// The dictionary key is the document type code that the service takes.
        /// </summary>
        public static string MapIdentityDocumentTypeToServiceDocumentType(DictionaryAdapter identityDocumentType)
        {
            return identityDocumentType == null ? null : identityDocumentType.Key;
        }
    }
}
