/*
 * Reads a pension-fund XML document from a file or a stream, works out its document type, and
 * fills read-only properties with its year, period code, format version, registration number and
 * correction flag. All of the work happens inside the constructors through ParseDocument, which
 * calls the helpers in a fixed order because later steps read the Type, Year and FileName that
 * earlier steps set. Type detection runs a chain of marker-element checks and falls back to the
 * document-structure header. The format version comes either from a per-type table keyed on the
 * date segment at the end of the root xmlns, or from a version element. Failures the helpers
 * detect are raised as DocumentValidatorException, while parse errors from int.Parse or XmlConvert
 * pass through unwrapped.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.SystemXMLExtensions;
using System;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    /// <summary>
    /// Every property has a private setter and is assigned during construction, so each instance
    /// describes one document that is already fully parsed.
    /// </summary>
    public class DocumentValidator : IPFRDocParsingData
    {
        /// <summary>
        /// Local names of elements looked up in the document. These fields are shared by all
        /// instances and are not assigned anywhere else in this class. Where two fields hold the
        /// same name, each is kept separately so every type group in GetPackYear can refer to its
        /// own constant.
        /// </summary>
        private static string SZV6_YEAR_NODE = "Год";
        private static string SZV_STAGE_KORR_ISH_NODE = "Год";
        private static string RSV_YEAR_NODE = "КалендарныйГод";
        private static string SZV6_3_YEAR_NODE = "ОтчетныйГод";
        private static string SZV_M_YEAR_NODE = "КалендарныйГод";
        private static string SZV_TD_YEAR_NODE = "КалендарныйГод";
        private static string CALCULATED_PERIOD_NODE = "РасчетныйПериод";
        private static string FILE_NAME_NODE = "ИмяФайла";
        private static string DOCUMENT_STRUCTURE_NODE = "СоставДокументов";
        private static string AMOUNT_NODE = "Количество";
        private static string DOCUMENT_TYPE_NODE = "ТипДокумента";
        private static string MONTH_NODE_NAME = "Месяц";
        private static string PERIOD_NODE_NAME = "ОтчетныйПериод";
        private static string PERIOD_CODE_NODE_NAME = "Код";
        /// <summary>
        /// When this element is present, detection goes to IsPack_SZV6_Or_SPV1, where the ВидФормы
        /// value is compared exactly against the three texts below.
        /// </summary>
        private static string SZV6_SPV1_NODE = "СВЕДЕНИЯ_О_СТРАХОВЫХ_ВЗНОСАХ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ";
        private static string FORM_TYPE_NODE = "ВидФормы";
        private static string SZV_6_1_NODE_TEXT = "СЗВ-6-1";
        private static string SZV_6_2_NODE_TEXT = "СЗВ-6-2";
        private static string SPV_1_NODE_TEXT = "СПВ-1";
        /// <summary>
        /// Used once, at the very end of ParseDocument, after Type and FileName are final, to get
        /// the searcher that produces RegNumber.
        /// </summary>
        private readonly IRegNumberSearcherFactory _regNumberSearchFactory;

        /// <summary>
        /// Opens the file read-only with FileShare.ReadWrite, so a file that another process still
        /// has open for writing can be read. The stream is disposed as soon as parsing ends.
        /// FileName comes from the path, so it is normally non-empty and the ИмяФайла fallback in
        /// ParseDocument is skipped.
        /// </summary>
        public DocumentValidator(string filePath, IRegNumberSearcherFactory regNumberSearchFactory)
        {
            _regNumberSearchFactory = regNumberSearchFactory;
            // The existence check runs before the open, so a missing file raises a
            // DocumentValidatorException that names the path rather than an IO exception.
            if (!File.Exists(filePath))
            {
                throw new DocumentValidatorException(
                    string.Format("Файл '{0}' не найден", filePath));
            }
            FileName = Path.GetFileName(filePath);
            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                ParseDocument(stream);
            }
        }

        /// <summary>
        /// The caller keeps ownership of docStream, and it is not disposed here. It must be
        /// seekable, because ParseDocument resets Position to 0. fileName may be null or empty, in
        /// which case it is taken later from the ИмяФайла element. Error messages raised before
        /// that point show the name as it was passed.
        /// </summary>
        public DocumentValidator(Stream docStream, string fileName, IRegNumberSearcherFactory regNumberSearchFactory)
        {
            _regNumberSearchFactory = regNumberSearchFactory;
            FileName = fileName;
            ParseDocument(docStream);
        }

        public string FileName { get; private set; }

        public PFRDocumentType Type { get; private set; }

        /// <summary>
        /// Null unless the detected type is an RSV type.
        /// </summary>
        public bool? RsvZeroCalculated { get; private set; }
        public string PeriodCode { get; private set; }
        /// <summary>
        /// Null when the type has no year. For SZV_TD it is also null when the year element is
        /// missing.
        /// </summary>
        public string Year { get; private set; }
        public string RegNumber { get; private set; }
        public bool Correction { get; private set; }
        /// <summary>
        /// Set only when НомерКорректировки holds a valid integer. It stays null otherwise,
        /// including when the correction is detected through ТипСведений.
        /// </summary>
        public string CorrectionNumber { get; private set; }
        /// <summary>
        /// Zero when the default branch of GetFormatVersion finds no ВерсияФормата element.
        /// </summary>
        public decimal FormatVersion { get; private set; }

        /// <summary>
        /// The steps run in this order: Type, RSV flag, Year, PeriodCode, final Type adjustment,
        /// FormatVersion, FileName fallback, RegNumber, Correction. Each step reads properties that
        /// earlier steps set, so reordering them changes the results.
        /// </summary>
        private void ParseDocument(Stream docStream)
        {
            XElement pfrDocument;
            try
            {
                // Rewinding lets a stream the caller has already read from be parsed from its
                // start. Setting Position throws on a stream that cannot seek.
                docStream.Position = 0;
                // Only XmlException is wrapped with the file name. Any other exception from
                // loading propagates unchanged.
                pfrDocument = XElement.Load(System.Xml.XmlReader.Create(docStream));
            }
            catch (System.Xml.XmlException ex)
            {
                throw new DocumentValidatorException(string.Format("Файл '{0}' не является корректным xml документом", FileName), ex);
            }
            // Throws when no check recognises the document, so nothing after this line runs for an
            // unknown type.
            Type = DetectPackType(pfrDocument);
            if (Type.IsRsv())
            {
                RsvZeroCalculated = IsRsvZeroCalculated(pfrDocument);
            }
            if (Type.HasYear())
            {
                Year = GetPackYear(pfrDocument);
            }
            // Runs before the SZV_4_1/SZV_ISH switch below, so the period code is chosen from the
            // type as first detected.
            PeriodCode = GetPeriodCode(pfrDocument);
            if (!string.IsNullOrEmpty(Year))
            {
                // Runs after Year is read, so the year alone picks between SZV_4_1 and SZV_ISH for
                // either detected type. For example, Year "2014" gives SZV_4_1 and "2015" gives
                // SZV_ISH. The final Type then drives GetFormatVersion and the reg-number searcher
                // below, so this step must stay ahead of both.
                if (Type == PFRDocumentType.SZV_4_1 || Type == PFRDocumentType.SZV_ISH)
                {
                    // int.Parse throws FormatException for a non-numeric year, and that exception
                    // is not wrapped.
                    if (int.Parse(Year) < 2015)
                    {
                        Type = PFRDocumentType.SZV_4_1;
                    }
                    else
                    {
                        Type = PFRDocumentType.SZV_ISH;
                    }
                }
            }
            // Runs after the SZV_4_1/SZV_ISH switch. So a document with Year "2014" takes the
            // default ВерсияФормата branch of GetFormatVersion as SZV_4_1, while one with Year
            // "2015" goes through the SZV_ISH xmlns table.
            FormatVersion = GetFormatVersion(pfrDocument);
            var fileNameNode = pfrDocument.DescendantsByLocalName(FILE_NAME_NODE).FirstOrDefault();
            // Only a null or empty FileName is replaced. A non-empty name passed by the caller
            // wins over ИмяФайла even when the two differ.
            if (FileName.IsNullEmpty() && fileNameNode.IsNotNull())
            {
                FileName = fileNameNode.Value;
            }
            // Receives the final Type and the possibly filled-in FileName, which is why this line
            // comes after both.
            RegNumber = _regNumberSearchFactory.GetSearcher(Type, pfrDocument, FileName).Search();
            // Besides returning the flag, GetCorrectionValue also sets CorrectionNumber.
            Correction = GetCorrectionValue(pfrDocument);
        }

        /// <summary>
        /// Types with their own case take their version from the date segment of the root xmlns and
        /// throw when the segment is not in their table. All other types read ВерсияФормата
        /// instead. Both pre-retirement types share one table.
        /// </summary>
        private decimal GetFormatVersion(XElement pfrDocument)
        {
            var version = default(decimal);
            switch (Type)
            {
                case PFRDocumentType.SZV_M:
                    version = GetSZVMVersion(pfrDocument);
                    break;
                case PFRDocumentType.SZV_ISH:
                    version = GetSZVISHVersion(pfrDocument);
                    break;
                case PFRDocumentType.SZV_KOR:
                    version = GetSZVKORRVersion(pfrDocument);
                    break;
                case PFRDocumentType.SZV_STAGE:
                    version = GetSZVSTAGEVersion(pfrDocument);
                    break;
                case PFRDocumentType.PreRetirementRequest:
                case PFRDocumentType.PreRetirementResponse:
                    version = GetPreRetirementRequestVersion(pfrDocument);
                    break;
                case PFRDocumentType.SZV_TD:
                    version = GetSzvTdVersion(pfrDocument);
                    break;
                case PFRDocumentType.ConnectStatement:
                    version = GetConnectStatementVersion(pfrDocument);
                    break;
                case PFRDocumentType.DisconnectStatement:
                    version = GetDisconnectStatementVersion(pfrDocument);
                    break;
                case PFRDocumentType.AuthorityNotification:
                    version = GetAuthorityNotificationVersion(pfrDocument);
                    break;
                case PFRDocumentType.CancelAuthorityNotification:
                    version = GetCancelAuthorityNotificationVersion(pfrDocument);
                    break;
                case PFRDocumentType.SIoZP:
                    version = GetSIoZPVersion(pfrDocument);
                    break;
                case PFRDocumentType.SIoVMR:
                    version = GetSIoVMRVersion(pfrDocument);
                    break;
                case PFRDocumentType.SIoRUN:
                    version = GetSIoRUNVersion(pfrDocument);
                    break;
                default:
                    // Only the first ВерсияФормата element is read. XmlConvert uses the invariant
                    // format, so "2.00" parses but "2,00" throws FormatException. With no such
                    // element, the version stays 0.
                    var versionNode = pfrDocument.DescendantsByLocalName("ВерсияФормата").FirstOrDefault();
                    if (!(versionNode is null))
                    {
                        version = XmlConvert.ToDecimal(versionNode.Value);
                    }
                    break;
            }
            return version;
        }

        /// <summary>
        /// Maps the xmlns date segment to a version number. For example, a namespace ending in
        /// "/2019-12-20" gives 1.00. Any other segment, including the one returned when the root
        /// has no xmlns, matches no case and throws.
        /// </summary>
        private decimal GetSzvTdVersion(XElement pfrDocument)
        {
            var szvTdXmlns = GetDateComponentFromXmlns(pfrDocument);
            switch (szvTdXmlns)
            {
                case "2017-10-08":
                    return 0.00M;
                case "2019-12-20":
                    return 1.00M;
                case "2020-09-26":
                    return 2.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        /// <summary>
        /// Uses the same scheme as GetSzvTdVersion, but with its own table. A segment can map to
        /// different numbers for different types: "2018-03-22" gives 2.00 here but 3.00 in
        /// GetSZVKORRVersion, and "2017-01-01" gives 0.00 here but 2.00 for SZV_M.
        /// </summary>
        private decimal GetSZVSTAGEVersion(XElement pfrDocument)
        {
            var szvStageXmlns = GetDateComponentFromXmlns(pfrDocument);
            switch (szvStageXmlns)
            {
                case "2017-01-01":
                    return 0.00M;
                case "2018-01-29":
                    return 1.00M;
                case "2018-03-22":
                    return 2.00M;
                case "2020-08-10":
                    return 3.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }


        private decimal GetSZVKORRVersion(XElement pfrDocument)
        {
            var szvKorrXmlns = GetDateComponentFromXmlns(pfrDocument);
            switch (szvKorrXmlns)
            {
                case "2017-01-01":
                    return 0.00M;
                case "2017-05-01":
                    return 1.00M;
                case "2018-02-01":
                    return 2.00M;
                case "2018-03-22":
                    return 3.00M;
                case "2020-08-10":
                    return 4.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        private decimal GetSZVISHVersion(XElement pfrDocument)
        {
            var szvIshXmlns = GetDateComponentFromXmlns(pfrDocument);
            switch (szvIshXmlns)
            {
                case "2017-01-01":
                    return 0.00M;
                case "2017-05-01":
                    return 1.00M;
                case "2018-02-13":
                    return 2.00M;
                case "2018-11-20":
                    return 3.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        /// <summary>
        /// The cases are listed with the segments in descending order. Order has no effect in a
        /// switch, and each segment must match exactly.
        /// </summary>
        private decimal GetSZVMVersion(XElement szvmDocument)
        {
            var szvmXmlns = GetDateComponentFromXmlns(szvmDocument);
            switch (szvmXmlns)
            {
                case "2017-01-01":
                    return 2.00M;
                case "2016-06-21":
                    return 1.00M;
                case "2016-04-01":
                    return 0.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }

        }

        /// <summary>
        /// A single recognised segment, shared by both the request and the response types.
        /// </summary>
        private decimal GetPreRetirementRequestVersion(XElement document)
        {
            var xmlns = GetDateComponentFromXmlns(document);
            switch (xmlns)
            {
                case "2018-10-19":
                    return 1.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        private decimal GetConnectStatementVersion(XElement pfrDocument)
        {
            var connectStatmentXmlns = GetDateComponentFromXmlns(pfrDocument);
            switch (connectStatmentXmlns)
            {
                case "2018-11-26":
                    return 1.00M;
                case "2020-02-11":
                    return 2.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        private decimal GetDisconnectStatementVersion(XElement pfrDocument)
        {
            var disconnectStatmentXmlns = GetDateComponentFromXmlns(pfrDocument);
            switch (disconnectStatmentXmlns)
            {
                case "2018-11-26":
                    return 1.00M;
                case "2020-02-04":
                    return 2.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        private decimal GetAuthorityNotificationVersion(XElement document)
        {
            var xmlns = GetDateComponentFromXmlns(document);
            switch (xmlns)
            {
                case "2019-12-12":
                    return 1.00M;
                case "2020-02-03":
                    return 2.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        /// <summary>
        /// Has the same table as GetAuthorityNotificationVersion.
        /// </summary>
        private decimal GetCancelAuthorityNotificationVersion(XElement document)
        {
            var xmlns = GetDateComponentFromXmlns(document);
            switch (xmlns)
            {
                case "2019-12-12":
                    return 1.00M;
                case "2020-02-03":
                    return 2.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        private decimal GetSIoZPVersion(XElement document)
        {
            var xmlns = GetDateComponentFromXmlns(document);
            switch (xmlns)
            {
                case "2021-03-15":
                    return 1.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        private decimal GetSIoVMRVersion(XElement document)
        {
            var xmlns = GetDateComponentFromXmlns(document);
            switch (xmlns)
            {
                case "2021-04-14":
                    return 1.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        /// <summary>
        /// The only recognised segment maps to 2.00, and this table has no 1.00 entry.
        /// </summary>
        private decimal GetSIoRUNVersion(XElement document)
        {
            var xmlns = GetDateComponentFromXmlns(document);
            switch (xmlns)
            {
                case "2021-12-17":
                    return 2.00M;
                default:
                    throw new DocumentValidatorException("Невозможно определить версию формы.");
            }
        }

        /// <summary>
        /// Returns the text after the last '/' in the root attribute whose local name is xmlns,
        /// which is the default namespace declaration. For "a/b/2018-10-19" the result is
        /// "2018-10-19". If the value has no '/', LastIndexOf returns -1 and the whole value is
        /// returned.
        /// </summary>
        private string GetDateComponentFromXmlns(XElement szvDocument)
        {
            // Only the root's own attributes are checked, so a namespace declared on a child
            // element is not seen.
            var xmlns = szvDocument.Attributes().FirstOrDefault(a => a.Name.LocalName == "xmlns");
            if (xmlns.IsNull())
            {
                return string.Empty;
            }
            var xmlnsStr = xmlns.Value;
            var lastIndex = xmlnsStr.LastIndexOf("/");
            return xmlnsStr.Substring(lastIndex + 1, xmlnsStr.Length - lastIndex - 1);
        }

        /// <summary>
        /// A НомерКорректировки element, when present, decides the result by itself. Only when it
        /// is absent does the ТипСведений marker decide.
        /// </summary>
        private bool GetCorrectionValue(XElement pfrDocument)
        {
            var correctionNumberNode = pfrDocument.DescendantsByLocalName("НомерКорректировки").FirstOrDefault();
            if (correctionNumberNode != null)
            {
                var correctionNumber = 0;
                // For example, "2" sets CorrectionNumber to "2" and returns true, and "0" sets "0"
                // and returns false. "abc" returns false, leaves CorrectionNumber null and never
                // checks ТипСведений.
                var isNumberCorrect = int.TryParse(correctionNumberNode.Value, out correctionNumber);
                if (isNumberCorrect)
                {
                    CorrectionNumber = correctionNumberNode.Value;
                    return correctionNumber > 0;
                }
                return false;
            }
            var correctionSign = pfrDocument.DescendantsByLocalName("ТипСведений").FirstOrDefault();
            // Only the first ТипСведений is checked, and the comparison is exact and
            // case-sensitive.
            if (correctionSign != null && correctionSign.Value == "КОРРЕКТИРУЮЩАЯ")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each of these two helpers builds its own RsvFormParser, so an RSV document is wrapped by
        /// two parser instances during one parse.
        /// </summary>
        private bool IsRsvZeroCalculated(XElement pfrDocument)
        {
            return new RsvFormParser(pfrDocument).IsZeroCalculated();
        }

        private Quarter GetQuarter(XElement pfrDocument)
        {
            return new RsvFormParser(pfrDocument).GetQuater();
        }

        /// <summary>
        /// The first check that matches wins. Most checks look for an element anywhere in the tree,
        /// so a document containing markers for several types gets the earliest type in this list.
        /// Moving a check changes which type such documents get.
        /// </summary>
        private PFRDocumentType DetectPackType(XElement pfrDocument)
        {
            if (IsPack_RSV_1(pfrDocument))
                return PFRDocumentType.RSV_1;

            if (IsPack_RSV_1_2013(pfrDocument))
                return PFRDocumentType.RSV_1_2013;

            if (IsPack_RSV_2(pfrDocument))
                return PFRDocumentType.RSV_2;

            if (IsPack_RV_3(pfrDocument))
                return PFRDocumentType.RV_3;

            if (IsPack_SZV6_4_ADV_6_5(pfrDocument))
                return PFRDocumentType.SZV_6_4_ADV_6_5;

            if (IsPack_SPV_2(pfrDocument))
                return PFRDocumentType.SPV_2;

            if (IsPack_RSV_1_2014(pfrDocument))
                return PFRDocumentType.RSV_1_2014;

            if (IsPack_RSV_1_2015(pfrDocument))
                return PFRDocumentType.RSV_1_2015;

            if (IsPack_SZV_M(pfrDocument))
                return PFRDocumentType.SZV_M;

            if (IsPack_SZV_STAGE(pfrDocument))
                return PFRDocumentType.SZV_STAGE;

            if (IsPack_SZV_KOR(pfrDocument))
                return PFRDocumentType.SZV_KOR;

            if (IsPack_SZV_ISH(pfrDocument))
                return PFRDocumentType.SZV_ISH;

            if (IsPack_DSV_Reestr(pfrDocument))
                return PFRDocumentType.DSV_reestr;

            if (IsPack_ODV_1(pfrDocument))
                return PFRDocumentType.ODV_1;

            // Unlike the descendant checks, this check and the two pre-retirement checks look only
            // at the root name or its direct children.
            if (IsCoordinationFioAndSnils(pfrDocument))
                return PFRDocumentType.Request;

            if (IsPreRetirementRequest(pfrDocument))
                return PFRDocumentType.PreRetirementRequest;

            if (IsPreRetirementResponse(pfrDocument))
                return PFRDocumentType.PreRetirementResponse;

            if (IsPack_SZV_TD(pfrDocument))
                return PFRDocumentType.SZV_TD;

            if (IsPack_ConnectStatement(pfrDocument))
                return PFRDocumentType.ConnectStatement;

            if (IsPack_DisconnectStatement(pfrDocument))
                return PFRDocumentType.DisconnectStatement;

            if (IsPack_AuthorityNotification(pfrDocument))
                return PFRDocumentType.AuthorityNotification;

            if (IsPack_CancelAuthorityNotification(pfrDocument))
                return PFRDocumentType.CancelAuthorityNotification;

            if (IsPack_SIoZP(pfrDocument))
                return PFRDocumentType.SIoZP;

            if (IsPack_SIoVMR(pfrDocument))
                return PFRDocumentType.SIoVMR;

            if (IsPack_SIoRUN(pfrDocument))
                return PFRDocumentType.SIoRUN;

            // This check either returns true with a concrete type or throws. It never returns true
            // with None.
            PFRDocumentType type;
            if (IsPack_SZV6_Or_SPV1(pfrDocument, out type))
                return type;

            // The fallback needs a СоставДокументов header. Its first Количество and ТипДокумента
            // descendants must exist, or the helper throws naming the missing element.
            var documentStrucureNode = pfrDocument.DescendantsByLocalName(DOCUMENT_STRUCTURE_NODE).FirstOrDefault();
            ThrowIfNullNode(documentStrucureNode, DOCUMENT_STRUCTURE_NODE);
            var amountNode = documentStrucureNode.DescendantsByLocalName(AMOUNT_NODE).FirstOrDefault();
            ThrowIfNullNode(amountNode, AMOUNT_NODE);

            // A non-numeric Количество throws FormatException, which is not wrapped. For example,
            // 0 fails with the "no document" message. Both 2 and -1 pass the first check, fail the
            // second, and are reported as containing more than one document.
            var amount = int.Parse(amountNode.Value);
            ThrowIfFalse(amount != 0, "Файл не содержит в себе ни одного документа.");
            // The message is formatted even when the condition holds, because arguments are
            // evaluated before the call.
            ThrowIfFalse(1 == amount, string.Format("Файл '{0}' содержит в себе более одного документа.", FileName));

            var documentTypeNode = documentStrucureNode.DescendantsByLocalName(DOCUMENT_TYPE_NODE).FirstOrDefault();
            ThrowIfNullNode(documentTypeNode, DOCUMENT_TYPE_NODE);

            try
            {
                // The value is matched against the enum descriptions, ignoring case under the
                // current culture. Any exception from the lookup is wrapped with the file name.
                type = documentTypeNode.Value.FromDescription<PFRDocumentType>(System.StringComparison.CurrentCultureIgnoreCase);
            }
            catch (System.Exception ex)
            {
                throw new DocumentValidatorException(string.Format("Для файла '{0}' не удалось определить тип содержимого.", FileName), ex);
            }

            return type;
        }

        /// <summary>
        /// The month is required for every type except SZV_TD, where a missing node gives null.
        /// </summary>
        private string GetMonth(XElement pfrDocument)
        {
            var monthNode = pfrDocument.DescendantsByLocalName(MONTH_NODE_NAME).FirstOrDefault();
            if (Type != PFRDocumentType.SZV_TD)
            {
                ThrowIfNullNode(monthNode, MONTH_NODE_NAME);
            }
            return monthNode?.Value;
        }

        /// <summary>
        /// Which value becomes the period code depends on Type. RSV types use the quarter and month
        /// types use the month. The SZV_STAGE group uses Код under ОтчетныйПериод, and every other
        /// type gets null.
        /// </summary>
        private string GetPeriodCode(XElement pfrDocument)
        {
            if (Type.IsRsv())
            {
                // Casting to int gives the Quarter enum's underlying number, so the code is
                // written as digits rather than as the member name.
                return ((int)GetQuarter(pfrDocument)).ToString();
            }
            if (Type.HasMonth())
            {
                return GetMonth(pfrDocument);
            }

            if (Type == PFRDocumentType.SZV_STAGE || Type == PFRDocumentType.SZV_KOR || Type == PFRDocumentType.SZV_ISH || Type == PFRDocumentType.ODV_1)
            {
                // Takes the first ОтчетныйПериод and the first Код inside it. If either is
                // missing, the result is null and nothing is thrown, unlike the month path.
                var szvStageMonthNode = pfrDocument.DescendantsByLocalName(PERIOD_NODE_NAME).FirstOrDefault()?.DescendantsByLocalName(PERIOD_CODE_NODE_NAME).FirstOrDefault();
                if (szvStageMonthNode != null)
                {
                    return szvStageMonthNode.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// The node name is chosen by later checks overriding earlier ones. "Год" serves both the
        /// SZV6 group and the SZV_STAGE group, and "КалендарныйГод" serves RSV, SZV_M and SZV_TD. The
        /// first matching descendant is used, and it must exist except for SZV_TD.
        /// </summary>
        private string GetPackYear(XElement pfrDocument)
        {
            // Types that match none of the branches below look for РасчетныйПериод.
            var calclulatedPeriodNodeStr = CALCULATED_PERIOD_NODE;
            if (Type.IsRsv())
            {
                calclulatedPeriodNodeStr = RSV_YEAR_NODE;
            }
            if (Type == PFRDocumentType.SZV_6_1 || Type == PFRDocumentType.SZV_6_2 || Type == PFRDocumentType.ADV_6_2 || Type == PFRDocumentType.SZV_6_4_ADV_6_5 || Type == PFRDocumentType.SZV_4_1 || Type == PFRDocumentType.SZV_ISH || Type == PFRDocumentType.DSV_reestr)
            {
                calclulatedPeriodNodeStr = SZV6_YEAR_NODE;
            }

            if (Type == PFRDocumentType.SZV_6_3_ADV_6_4)
            {
                calclulatedPeriodNodeStr = SZV6_3_YEAR_NODE;
            }

            if (Type == PFRDocumentType.SZV_M)
            {
                calclulatedPeriodNodeStr = SZV_M_YEAR_NODE;
            }

            if (Type == PFRDocumentType.SZV_TD)
            {
                calclulatedPeriodNodeStr = SZV_TD_YEAR_NODE;
            }

            if (Type == PFRDocumentType.SZV_STAGE || Type == PFRDocumentType.SZV_KOR || Type == PFRDocumentType.SZV_ISH || Type == PFRDocumentType.ODV_1)
            {
                calclulatedPeriodNodeStr = SZV_STAGE_KORR_ISH_NODE;
            }
            var calculatedPeriodNode = pfrDocument.DescendantsByLocalName(calclulatedPeriodNodeStr).FirstOrDefault();
            // For every type except SZV_TD, a missing element throws, naming the element that was
            // searched for. For SZV_TD the result is null.
            if (Type != PFRDocumentType.SZV_TD)
            {
                ThrowIfNullNode(calculatedPeriodNode, calclulatedPeriodNodeStr);
            }
            return calculatedPeriodNode?.Value;
        }

        /// <summary>
        /// RSV_1 can have several descriptions, and finding any one of them anywhere in the tree is
        /// enough. This runs before the RSV_1_2013, RSV_1_2014 and RSV_1_2015 checks, so it takes
        /// precedence over them.
        /// </summary>
        private bool IsPack_RSV_1(XElement pfrDocument)
        {
            foreach (var packName in PFRDocumentType.RSV_1.ToDescriptionList())
            {
                if (pfrDocument.DescendantsByLocalName(packName).Any())
                    return true;
            }

            return false;
        }

        private bool IsPack_RSV_1_2013(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.RSV_1_2013.ToDescription()).Any();
        }

        private bool IsPack_RSV_1_2014(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.RSV_1_2014.ToDescription()).Any();
        }

        private bool IsPack_RSV_1_2015(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.RSV_1_2015.ToDescription()).Any();
        }

        private bool IsPack_RSV_2(XElement pfrDocument)
        {
            // Matches in the same way as IsPack_RSV_1, written with Exists.
            return PFRDocumentType.RSV_2.ToDescriptionList().Exists(d => pfrDocument.DescendantsByLocalName(d).Any());
        }

        private bool IsPack_RV_3(XElement pfrDocument)
        {
            return PFRDocumentType.RV_3.ToDescriptionList().Exists(d => pfrDocument.DescendantsByLocalName(d).Any());
        }

        private bool IsPack_ODV_1(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.ODV_1.ToDescription()).Any();
        }

        private bool IsCoordinationFioAndSnils(XElement pfrDocument)
        {
            return pfrDocument.Name.LocalName == PFRDocumentType.Request.ToDescription();
        }

        /// <summary>
        /// The root must be ЭДПФР and a direct child must carry the request description. A deeper
        /// element does not count. This runs before the response check, so a root holding both
        /// children counts as a request.
        /// </summary>
        private bool IsPreRetirementRequest(XElement pfrDocument)
        {
            if (pfrDocument.Name.LocalName == "ЭДПФР")
            {
                return pfrDocument.Elements().Any(e => e.Name.LocalName == PFRDocumentType.PreRetirementRequest.ToDescription());
            }
            return false;
        }
        private bool IsPreRetirementResponse(XElement pfrDocument)
        {
            if (pfrDocument.Name.LocalName == "ЭДПФР")
            {
                return pfrDocument.Elements().Any(e => e.Name.LocalName == PFRDocumentType.PreRetirementResponse.ToDescription());
            }
            return false;
        }


        /// <summary>
        /// Returns false only when the marker element is absent. Once it is present, a missing
        /// ВидФормы or an unrecognised value throws. Detection therefore never falls through to the
        /// header for these documents. The messages name the element rather than the file.
        /// </summary>
        private bool IsPack_SZV6_Or_SPV1(XElement pfrDocument, out PFRDocumentType type)
        {
            type = PFRDocumentType.None;
            if (!pfrDocument.DescendantsByLocalName(SZV6_SPV1_NODE).Any())
            {
                return false;
            }

            var formTypeNode = pfrDocument.DescendantsByLocalName(FORM_TYPE_NODE).FirstOrDefault();
            if (formTypeNode == null)
            {
                throw new DocumentValidatorException(string.Format("В документе '{0}' не найден узел '{1}'.", SZV6_SPV1_NODE, FORM_TYPE_NODE));
            }
            // These are three independent exact comparisons, so a value with extra whitespace or
            // different case matches none of them and throws below.
            if (formTypeNode.Value == SZV_6_1_NODE_TEXT)
            {
                type = PFRDocumentType.SZV_6_1;
            }
            if (formTypeNode.Value == SZV_6_2_NODE_TEXT)
            {
                type = PFRDocumentType.SZV_6_2;
            }
            if (formTypeNode.Value == SPV_1_NODE_TEXT)
            {
                type = PFRDocumentType.SPV_1;
            }
            if (type == PFRDocumentType.None)
            {
                throw new DocumentValidatorException(string.Format("Для формы '{0}' не определён конкретный тип(СЗВ-6-1, СЗВ-6-2 или СПВ-1).", SZV6_SPV1_NODE));
            }

            return true;
        }

        /// <summary>
        /// Each remaining IsPack_ check is true when DescendantsByLocalName finds any element for
        /// the type's description. Where a check runs in DetectPackType sets its priority.
        /// </summary>
        private bool IsPack_SZV6_4_ADV_6_5(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SZV_6_4_ADV_6_5.ToDescription()).Any();
        }

        private bool IsPack_SPV_2(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SPV_2.ToDescription()).Any();
        }

        /// <summary> Является ли документ пакетом СЗВ-М </summary>
        private bool IsPack_SZV_M(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SZV_M.ToDescription()).Any();
        }

        /// <summary> Является ли документ пакетом СЗВ-Стаж </summary>
        private bool IsPack_SZV_STAGE(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SZV_STAGE.ToDescription()).Any();
        }

        private bool IsPack_SZV_ISH(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SZV_ISH.ToDescription()).Any();
        }

        private bool IsPack_SZV_KOR(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SZV_KOR.ToDescription()).Any();
        }

        private bool IsPack_DSV_Reestr(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.DSV_reestr.ToDescription()).Any();
        }

        private bool IsPack_SZV_TD(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SZV_TD.ToDescription()).Any();
        }

        private bool IsPack_ConnectStatement(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.ConnectStatement.ToDescription()).Any();
        }

        private bool IsPack_DisconnectStatement(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.DisconnectStatement.ToDescription()).Any();
        }

        private bool IsPack_AuthorityNotification(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.AuthorityNotification.ToDescription()).Any();
        }

        private bool IsPack_CancelAuthorityNotification(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.CancelAuthorityNotification.ToDescription()).Any();
        }

        private bool IsPack_SIoZP(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SIoZP.ToDescription()).Any();
        }

        private bool IsPack_SIoVMR(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SIoVMR.ToDescription()).Any();
        }

        private bool IsPack_SIoRUN(XElement pfrDocument)
        {
            return pfrDocument.DescendantsByLocalName(PFRDocumentType.SIoRUN.ToDescription()).Any();
        }

        /// <summary>
        /// The message includes FileName. For stream-built instances this can still be the name the
        /// caller passed, because the ИмяФайла fallback runs later in ParseDocument.
        /// </summary>
        private void ThrowIfNullNode(XElement node, string nodeName)
        {
            if (node == null)
            {
                throw new DocumentValidatorException(string.Format("Файл '{0}' не содержит узла '{1}'.", FileName, nodeName));
            }
        }

        /// <summary>
        /// Turns a failed condition into a DocumentValidatorException carrying the given message
        /// unchanged.
        /// </summary>
        private void ThrowIfFalse(bool condition, string errorMessage)
        {
            if (!condition)
            {
                throw new DocumentValidatorException(errorMessage);
            }
        }
    }
}
