/*
 * Supplies IInclude<IDocument> values for the content, signatures, connection and attachments
 * loaded with a document.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
	public interface IDocumentIncludesSet
	{
        IInclude <IDocument> LoadContent { get; }
		IInclude <IDocument> LoadSignatures { get; }
        IInclude<IDocument> LoadConnection { get; } 
        IInclude<IDocument> LoadAttachments { get; } 
	}
}
