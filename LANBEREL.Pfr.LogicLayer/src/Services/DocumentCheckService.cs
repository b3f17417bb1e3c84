using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.LogicLayer.Entities;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Форматно-логический контроль документа ПФР программами проверки из настроек: документ и
    /// его вложения выгружаются в один временный каталог, проверяется файл документа.
    /// </summary>
    public class DocumentCheckService : IDocumentCheckService
    {
        private readonly IDocumentParsingService _parsingService;
        private readonly IDocumentCheckerFactory _checkerFactory;
        private readonly IDocumentInfoFactory _infoFactory;
        private readonly IFileService<IDocument> _fileService;

        public DocumentCheckService(IDocumentParsingService parsingService, IDocumentCheckerFactory checkerFactory,
            IDocumentInfoFactory infoFactory, IFileService<IDocument> fileService)
        {
            _parsingService = parsingService;
            _checkerFactory = checkerFactory;
            _infoFactory = infoFactory;
            _fileService = fileService;
        }

        public IPFRCheckable Check(IDocument document)
        {
            return CheckWithIncludes(document, Enumerable.Empty<IDocument>());
        }

        /// <summary>
        /// The included documents lie next to the checked file, so a checker that reads the whole
        /// pack finds them; the result carries the counts every checker wrote into it.
        /// </summary>
        public IPFRCheckable CheckWithIncludes(IDocument document, IEnumerable<IDocument> includedDocuments)
        {
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            foreach (var include in includedDocuments)
            {
                _fileService.SaveToFile(include, directory, Path.GetFileName(include.FileName));
            }
            var path = _fileService.SaveToFile(document, directory, Path.GetFileName(document.FileName));
            var parsing = _parsingService.Parse(path);
            var info = _infoFactory.CreateDocumentInfo(path, parsing.Type, parsing.RsvZeroCalculated, parsing.Year,
                parsing.RegNumber, parsing.Correction, parsing.CorrectionNumber, parsing.FormatVersion, parsing.PeriodCode);
            foreach (var checker in _checkerFactory.GetChecker(parsing))
            {
                checker.Check(info);
            }
            return info;
        }
    }
}
