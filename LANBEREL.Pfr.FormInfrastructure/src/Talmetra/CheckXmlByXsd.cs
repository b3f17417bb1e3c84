/*
 * Validates an XML file against the XSD of the current schema for one fixed document type. The XSD
 * check runs through a strategy from the factory, and TranslatedService.Translate converts the raw
 * result into described errors. When errors are found, a numbered list of them is written to a
 * protocol file in a new temp directory. The error count and the protocol path, which is empty
 * when there are no errors, are stored on the checked object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
    public class CheckXmlByXsd : TranslatedService, IChecker
    {
        private readonly IPfrFormInfoRepository _formInfoRepository;
        private readonly IXsdRepository _xsdLoader;
        private readonly ICheckStrategyFactory _checkStrategyFactory;
        private readonly PFRDocumentType _type;

        public CheckXmlByXsd(PFRDocumentType type, IPfrFormInfoRepository formInfoRepository,
            ICheckStrategyFactory checkStrategyFactory, IXsdRepository xsdLoader)
        {
            _formInfoRepository = formInfoRepository;
            _checkStrategyFactory = checkStrategyFactory;
            _xsdLoader = xsdLoader;
            _type = type;
        }

        public void Check(IPFRCheckable checkingObject)
        {
            // Takes the first schema of this document type that has no end date or one later than
            // now. When several qualify, the order returned by GetAll decides.
            var schema =
                _formInfoRepository.GetAll()
                    .FirstOrDefault(f => f.DocumentType == _type && (f.End == null || f.End > DateTime.Now));

            // No current schema for the type stops the check with a general Exception.
            if (schema.IsNull())
                throw new Exception("ПФР: не удалось найти схему для документа.");

            using (Stream xsdStream = _xsdLoader.GetSchemaStream(schema.SchemaResource))
            {
                using (Stream xmlStream = File.OpenRead(checkingObject.FilePath))
                {
                    var strategy = _checkStrategyFactory.CreateXsdCheckStrategy(xsdStream);
                    var checkResult = new TalmetraResult(strategy.Check(xmlStream));
                    var result = Translate(checkResult,
                        xsdStream,
                        XmlConvert.ToString(schema.Version),
                        string.Empty,
                        new List<TalmetraTranslationType> { TalmetraTranslationType.ByAnnotations });
                    // Stays empty when validation finds no errors, so the object then gets an
                    // empty log path.
                    string checkLogPath = string.Empty;
                    if (result.Errors.Any())
                    {
                        var errors = new StringBuilder();
                        errors.AppendLine("Найденные ошибки:");
                        for (int i = 0; i < result.Errors.Count; i++)
                        {
                            // Errors are numbered from one; for example, the second becomes "2. "
                            // followed by its description.
                            errors.AppendLine(string.Format("{0}. {1}", i + 1, result.Errors[i].Description));
                        }
                        // Each failing check gets its own GUID-named directory, so parallel checks
                        // do not overwrite each other's protocol.html.
                        var tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                        Directory.CreateDirectory(tempDir);
                        checkLogPath = Path.Combine(tempDir, "protocol.html");
                        File.WriteAllText(checkLogPath, errors.ToString());
                    }
                    checkingObject.CheckErrorNumber = result.Errors.Count;
                    checkingObject.CheckLogPath = checkLogPath;
                }
            }
        }
    }
}
