/*
 * Shared flow for EDO transaction handlers. HandleTransaction matches every document in the
 * transaction to a package file by name, copies that file's PFR document type onto the document
 * and strips the ".enc" and ".gz" parts from its name. Only then does it call the subclass's
 * InnerHandle. A document with no matching file throws before InnerHandle runs.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Transport.Packaging;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.EDO
{
    /// <summary>
    /// Базовый обработчик транзакций ЭДО
    /// </summary>
    abstract class EDO_Handler : ITypedMessageHandler
    {
        protected readonly ITransaction _transaction;
        protected readonly EDOPackage _package;

        public EDO_Handler(ITransaction transaction, EDOPackage package)
        {
            _transaction = transaction;
            _package = package;
        }

        protected abstract void InnerHandle();

        public void HandleTransaction()
        {
            foreach (IDocument doc in _transaction.Documents)
            {
                // The lookup uses the name before it is stripped. SingleOrDefault throws if two
                // package files share the name.
                EDOPackageFile packageFile = _package.Files.SingleOrDefault(f => f.Name == doc.FileName);
                if (packageFile == null)
                {
                    throw new Exception(string.Format("Не найден документ в пакете {0}", doc.FileName));
                }

                doc.DocumentType = packageFile.PFRDocumentType;
                // For example, "a.xml.gz.enc" becomes "a.xml". Replace removes these substrings
                // anywhere in the name, not only at the end.
                doc.FileName = doc.FileName.Replace(".enc", string.Empty).Replace(".gz", string.Empty);
            }

            InnerHandle();
        }
    }
}
