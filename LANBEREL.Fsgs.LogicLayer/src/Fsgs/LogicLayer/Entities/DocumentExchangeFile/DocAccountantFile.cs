/*
 * Exposes an already stored document as an accountant file. Metadata is parsed from the document's
 * content at construction. CreateDocument hands back that same document without using the
 * connection, and FilePath is empty because there is no file on disk.
 */
namespace LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile
{
    using System.IO;
    using TORDALOR.FSGS.LogicLayer;
    using LANBEREL.Fsgs.DAL.Entities;
    using LANBEREL.Utility.Extensions;

    internal class DocAccountantFile : AccountantFile
    {
        private readonly IDocument _document;

        public DocAccountantFile(IDocument document)
        {
            _document = document;
            Parse();
        }

        /// <summary>
        /// Rewinds the shared content stream so that each read, including the one in Parse, starts
        /// at the beginning.
        /// </summary>
        public override Stream GetStream()
        {
            _document.Content.Position = 0;
            return _document.Content;
        }

        public override IDocument CreateDocument(IConnection connection)
        {
            return _document;
        }

        public override string FilePath
        {
            get { return string.Empty; }
        }
    }
}
