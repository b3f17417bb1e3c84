/*
 * Turns a tax document into an object of its format's representation class and hands that object
 * to control-relation checks, together with the document's period, year and correction number.
 * GetDeclarationInfo detects the form from the content stream and takes the schema file name as
 * the format name. It then finds a class for that format by reflection in the assembly of
 * IDeclarationInfo and deserializes the content into it with XmlSerializer.
 * ControlRelationsEnvironment holds one checked document at a time: SetDocument replaces both the
 * document and its declaration, and the lookup and parameter methods read from them. Every reader
 * of the shared content stream sets its position back to zero, so each one starts from the
 * beginning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;

namespace LANBEREL.CameralCheckModel.Services
{
    /// <summary>
    /// Сервис представлений документа: декларация в виде объекта класса её формата
    /// </summary>
    public interface IDocumentRepresentationService
    {
        /// <summary>
        /// Сведения о декларации документа; null, если для формата документа нет класса представления
        /// </summary>
        IDeclarationInfo GetDeclarationInfo(IDocument document);
    }

    /// <summary>
    /// Формат документа берётся по его схеме (имя файла схемы без расширения, например
    /// "NO_NDS_1_003_00_05_08_01"), класс представления - класс корня "Файл" из пространства
    /// LANBEREL.CameralCheckModel.Entities.&lt;формат&gt;.
    /// </summary>
    public class DocumentRepresentationService : IDocumentRepresentationService
    {
        /// <summary>
        /// Prefix of every namespace searched for representation classes; its trailing dot lets a
        /// format name be appended directly.
        /// </summary>
        private const string EntitiesNamespace = "LANBEREL.CameralCheckModel.Entities.";

        private readonly IFormSchemasFacade _schemasFacade;
        private readonly ISearchParamEngineService _searchParamSvc;

        public DocumentRepresentationService(IFormSchemasFacade schemasFacade, ISearchParamEngineService searchParamSvc)
        {
            _schemasFacade = schemasFacade;
            _searchParamSvc = searchParamSvc;
        }

        public IDeclarationInfo GetDeclarationInfo(IDocument document)
        {
            // No document or no content gives null, the same result as an unknown format.
            if (document == null || document.Content == null)
                return null;

            // The stream may already have been read, so detection starts from position zero, and
            // the reset after it lets the deserializer read the content again.
            document.Content.Position = 0;
            var form = _schemasFacade.DetectForm(document.Content);
            document.Content.Position = 0;
            if (form == null || string.IsNullOrEmpty(form.SchemaResource))
                return null;

            // SchemaResource may use either slash kind; only the last segment is kept, without its
            // extension, e.g. ".../NO_NDS_1_003_00_05_08_01.xsd" gives NO_NDS_1_003_00_05_08_01.
            var name = Path.GetFileNameWithoutExtension(form.SchemaResource.Split('/', '\\').Last());
            var type = FindRepresentationType(name);
            if (type == null)
                return null;

            object representation;
            try
            {
                // The finally block rewinds the stream even when deserialization throws, so the
                // exception reaches the caller with the stream back at zero.
                representation = new XmlSerializer(type).Deserialize(document.Content);
            }
            finally
            {
                document.Content.Position = 0;
            }

            // The name is the format name; period, year and correction number are read separately
            // from the content, and each is null when the engine finds no value.
            return new DeclarationInfo(
                name,
                GetParam(document, TaxParamNames.DocPeriod),
                GetParam(document, TaxParamNames.DocHeadYear),
                GetParam(document, TaxParamNames.CorrNumber),
                representation);
        }

        /// <summary>
        /// Reads one parameter from the start of the content and rewinds afterwards; a found value
        /// is turned into text by Convert.ToString, while a missing one stays null.
        /// </summary>
        private string GetParam(IDocument document, TaxParamNames param)
        {
            document.Content.Position = 0;
            var value = _searchParamSvc.GetParamValue(document.Content, param);
            document.Content.Position = 0;
            return value == null ? null : Convert.ToString(value);
        }

        /// <summary>
        /// Корень формата: класс "Файл" или класс с именем формата, помеченный XmlRoot("Файл");
        /// класс с именем формата ищется и в других пространствах LANBEREL.CameralCheckModel.Entities.*
        /// (например, NO_USN.NO_USN_1_030_00_05_05_01)
        /// </summary>
        private static Type FindRepresentationType(string formatName)
        {
            var assembly = typeof(IDeclarationInfo).Assembly;
            var ns = EntitiesNamespace + formatName;
            // Lookup order: the class Файл in the format's own namespace, then a class named after
            // the format in that namespace, then any class of that name under the entities prefix.
            // The last step scans every type in the assembly, and if several namespaces hold the
            // name, the first in GetTypes order wins.
            return assembly.GetType(ns + ".Файл") ?? assembly.GetType(ns + "." + formatName)
                ?? assembly.GetTypes().FirstOrDefault(t => t.Name == formatName && t.Namespace != null && t.Namespace.StartsWith(EntitiesNamespace, StringComparison.Ordinal));
        }

        /// <summary>
        /// Result holder whose values are fixed at construction; all setters are private.
        /// </summary>
        private class DeclarationInfo : IDeclarationInfo
        {
            public DeclarationInfo(string name, string period, string year, string correctionNumber, object representation)
            {
                Name = name;
                Period = period;
                Year = year;
                CorrectionNumber = correctionNumber;
                DeserializedRepresentation = representation;
            }

            public string Name { get; private set; }
            public string Period { get; private set; }
            public string Year { get; private set; }
            public string CorrectionNumber { get; private set; }
            public object DeserializedRepresentation { get; private set; }
        }
    }

    /// <summary>
    /// Окружение проверок контрольных соотношений: проверяемая декларация и связанные с ней
    /// </summary>
    public class ControlRelationsEnvironment : IEnviroment
    {
        private readonly IDocumentRepresentationService _docRepService;
        private readonly LANBEREL.Tax.DAL.ITaxDalFacade _dalFacade;
        private readonly LANBEREL.Tax.DAL.Services.ITaxUoWService _uowService;
        private readonly ISearchParamEngineService _searchParamSvc;
        /// <summary>
        /// Called when a predicate matches more than one declaration, with the matches and
        /// SelectDocDialogText. When it is null, the first match is returned instead.
        /// </summary>
        private readonly SelectSIngleDeclarationMethod _selectSingleDeclaration;
        /// <summary>
        /// Holds at most one entry: SetDocument clears it and then adds the checked document's
        /// declaration, if it has one.
        /// </summary>
        private readonly List<IDeclarationInfo> _declarations = new List<IDeclarationInfo>();
        private IDocument _document;

        public ControlRelationsEnvironment(IDocumentRepresentationService docRepService, LANBEREL.Tax.DAL.ITaxDalFacade dalFacade,
            LANBEREL.Tax.DAL.Services.ITaxUoWService uowService, ISearchParamEngineService searchParamSvc,
            SelectSIngleDeclarationMethod selectSingleDeclaration)
        {
            _docRepService = docRepService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _searchParamSvc = searchParamSvc;
            _selectSingleDeclaration = selectSingleDeclaration;
        }

        public string SelectDocDialogText { get; set; }

        /// <summary>
        /// Задать проверяемый документ: его декларацию возвращают GetDeclaration и GetDeclarations
        /// </summary>
        public void SetDocument(IDocument document)
        {
            _document = document;
            // Cleared before the lookup, so a document without a representation does not leave the
            // previous document's declaration behind.
            _declarations.Clear();
            var info = _docRepService.GetDeclarationInfo(document);
            if (info != null)
                _declarations.Add(info);
        }

        public IDeclarationInfo GetDeclaration(Func<IDeclarationInfo, bool> predicate)
        {
            // Built into a list once, so the count check and the chooser see the same matches.
            var found = GetDeclarations(predicate).ToList();
            if (found.Count > 1 && _selectSingleDeclaration != null)
                return _selectSingleDeclaration(found, SelectDocDialogText);
            return found.FirstOrDefault();
        }

        public IEnumerable<IDeclarationInfo> GetDeclarations(Func<IDeclarationInfo, bool> predicate)
        {
            // ToList returns a snapshot, so a later SetDocument does not change what the caller is
            // enumerating.
            return _declarations.Where(predicate).ToList();
        }

        public object GetParameter(string name)
        {
            TaxParamNames param;
            // The name must parse as a TaxParamNames member; TryParse here is case-sensitive and
            // also accepts numeric strings. A failed parse, a missing document or missing content
            // all give null.
            if (_document == null || _document.Content == null || !Enum.TryParse(name, out param))
                return null;
            _document.Content.Position = 0;
            // Unlike GetParam in the service, the raw value is returned without conversion to
            // string.
            var value = _searchParamSvc.GetParamValue(_document.Content, param);
            _document.Content.Position = 0;
            return value;
        }
    }
}
