using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.Repository.FileNames;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Base of the document copiers: copies the main document, then the documents related to it.
    /// </summary>
    public abstract class AbstractDocumentCopier : IDocumentCopier
    {
        protected readonly IDocumentRepository _documentRepository;

        protected AbstractDocumentCopier(IDocumentRepository documentRepository)
        {
            _documentRepository = documentRepository;
        }

        /// <summary>
        /// Returns the copy of the main document first, then the copies of its related documents.
        /// </summary>
        public IEnumerable<IDocument> Copy(IDocument documentForCopy)
        {
            var copiedDocument = CopyMainDocument(documentForCopy);
            return new[] { copiedDocument }.Concat(RelatedDocumentCopy(documentForCopy, copiedDocument)).ToList();
        }

        protected abstract IDocument CopyMainDocument(IDocument documentForCopy);

        protected virtual IEnumerable<IDocument> RelatedDocumentCopy(IDocument documentForCopy, IDocument copiedDocument)
        {
            return Enumerable.Empty<IDocument>();
        }

        /// <summary>
        /// A tax file name gets today's date and a new file GUID; any other name is kept.
        /// </summary>
        protected string ChangeDocName(string docName)
        {
            var name = XmlTaxFileName.TryParse(docName);
            if (name == null)
                return docName;

            return new XmlTaxFileName(name.TaxType, name.TaxSubtype, name.Inn, name.Kpp, name.RelayTaxCode, name.TargetTaxCode,
                DateTime.Now, Guid.NewGuid().ToString().ToUpper(), name.IsIndividual).ToString();
        }
    }
}
