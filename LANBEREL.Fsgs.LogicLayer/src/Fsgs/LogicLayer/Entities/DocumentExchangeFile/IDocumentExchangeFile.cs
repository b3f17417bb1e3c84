/*
 * Describes a file in an exchange: its original name, document and content types, and path.
 * Content is readable as a Stream or as text in a caller-chosen Encoding, and it can be turned
 * into an IDocument for a connection.
 */
using System.IO;
using System.Text;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile
{
    public interface IDocumentExchangeFile
    {
        string OriginalFileName { get; }

        DocumentType DocumentType { get; }

        ContentType ContentType { get; } 

        string FilePath { get; }

        Stream GetStream();

        string GetText(Encoding encoding);

        IDocument CreateDocument(IConnection connection);
    }
}
