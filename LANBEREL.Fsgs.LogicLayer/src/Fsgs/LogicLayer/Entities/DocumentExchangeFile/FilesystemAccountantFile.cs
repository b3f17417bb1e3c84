/*
 * Represents an accountant report file on disk, opened through the file service. The constructor
 * runs the base Parse and then AdditionalParse, which reads the company INN and records the file
 * name. CreateDocument builds a new repository document for a connection, copies the metadata onto
 * it and copies the file bytes into its content. Each of these steps opens the file again.
 */
namespace LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using LANBEREL.Fsgs.DAL.Entities;
    using LANBEREL.Fsgs.DAL.Facade;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.IO;

    internal class FilesystemAccountantFile : AccountantFile
    {
        private readonly string _filePath;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFileService _fileService;

        public FilesystemAccountantFile(string filePath, IFsgsDalFacade dalFacade, IFileService fileService)
        {
            _filePath = filePath;
            _dalFacade = dalFacade;
            _fileService = fileService;
            Parse();
            AdditionalParse();
        }

        public string CompanyInn { get; set; }

        public override Stream GetStream()
        {
            return _fileService.OpenFile(_filePath, false);
        }

        /// <summary>
        /// Year is non-empty after Parse, but int.Parse still throws FormatException if it is not a
        /// number. The content is copied from a fresh file stream, not from the parsed data.
        /// </summary>
        public override IDocument CreateDocument(IConnection connection)
        {
            var doc = _dalFacade.Repositories.DocumentRepository.CreateNew().CreationDate(DateTime.Now).ForConnection(connection).Done();
            doc.ContentType = ContentType;
            doc.Type = DocumentType;
            doc.PeriodCode = Period;
            doc.Year = int.Parse(Year);
            doc.IsDirty = true;
            doc.FileName = OriginalFileName;

            using (var fileStr = _fileService.OpenFile(_filePath, false))
            {
                fileStr.StreamCopyTo(doc.Content);
            }
            return doc;
        }

        public override string FilePath
        {
            get { return _filePath; }
        }

        /// <summary>
        /// Loads the whole file as an XElement tree and takes the first "Документ", then its first
        /// "СвНП" descendant, then that one's first "НПЮЛ". If any of these is absent, CompanyInn
        /// stays unset. The early returns also leave before OriginalFileName is set, so it is set
        /// only when the first two nodes exist.
        /// </summary>
        private void AdditionalParse()
        {
            using (var stream = GetStream())
            using (var reader = XmlReader.Create(stream))
            {
                var doc = XElement.Load(reader).Descendants("Документ").FirstOrDefault();
                if (doc.IsNull())
                {
                    return;
                }
                var infoSvenp = doc.Descendants("СвНП").FirstOrDefault();
                if (infoSvenp.IsNull())
                {
                    return;
                }
                var infoEl = infoSvenp.Descendants("НПЮЛ").FirstOrDefault();
                if (infoEl.IsNotNull())
                {
                    CompanyInn = infoEl.Attribute("ИННЮЛ").With(a => a.Value);
                }
            }
            OriginalFileName = Path.GetFileName(_filePath);
        }
    }
}
