/*
 * Fluent copy builder: set the document to copy, then call Done to get the copies.
 */
using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities; 

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public interface IDocumentCopyBuilder
    {        
        IDocumentCopyBuilder SetCopierForDocument(IDocument documentForCopy);
        IEnumerable<IDocument> Done();
    }
}
