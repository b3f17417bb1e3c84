/*
 * Contract for document includes: content, signatures, and signatures loaded with their content
 * streams rewound.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Includes
{
    public interface IDocumentIncludesSet
    {
        IInclude<IDocument> IncludeContent { get; }

        IInclude<IDocument> IncludeSignatures { get; }

        IInclude<IDocument> LoadSignatures { get; }
    }
}
