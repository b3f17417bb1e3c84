/*
 * Mutable result record for importing one document: success flag, module, company, document name,
 * the import activity and description text, plus two display flags. DocumentImporter fills the
 * flags from optional activity interfaces.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.DocumentImport
{
    public class DocumentImportInfo : IDocumentImportInfo
    {
        public DocumentImportInfo()
        {
        }

        public ModuleType? Module { get; set; }

        public string CompanyName { get; set; }

        public IDocumentImportActivity ImportActivity { get; set; }

        public string ImportDescription { get; set; }

        public bool IsImportSuccess { get; set; }

        public string ImportedDocName { get; set; }

        public string SourceFileName { get; set; }

        public bool NeedShowNotificationActualVersion { get; set; }

        public bool IsDocumentHasTheForm { get; set; }
    }
}
