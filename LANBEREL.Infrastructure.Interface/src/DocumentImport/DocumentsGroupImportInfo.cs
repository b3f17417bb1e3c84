/*
 * Result of a group import: the activities that will import the group, the files they take and a
 * success flag; DocumentImporter leaves both collections null on failure.
 */
using LANBEREL.Repository.Activities;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.DocumentImport
{
    public class DocumentsGroupImportInfo : IDocumentsGroupImportInfo
    {
        public DocumentsGroupImportInfo()
        {
        }

        public IEnumerable<IDocumentsGroupImportActivity> ImportActivities { get; set; }

        public bool IsImportSuccess { get; set; }

        public IEnumerable<string> ImportedFiles { get; set; }
    }
}
