/*
 * Reads an XML query file and turns it into a service code, a date range and a caption for
 * display. Create parses the stream and keeps the document root and the first node that matches
 * the query-check path. It returns itself only when that node exists, so Analyze must run on the
 * instance Create returned. Analyze reads the file ID from the root and the service code from the
 * matched node, then hands off to one Fill method per code. Each Fill method finds its own child
 * section, sets the start and end dates and the description, and throws when that section is
 * missing.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Extensions.XPath;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class CreateQuery5Analyzer : ICreateQuery5Analyzer, IQuery5Analyzer
    {
        #region Константы

        /// <summary>
        /// The union accepts either form of query element; the second form counts only under a
        /// Документ whose КНД attribute has the given value.
        /// </summary>
        private const string CHECK_QUERY_PATH = "Файл/Документ/СвЗапр|Файл/Документ[@КНД='1166101']/ЗапрИнфУсл";
        private const string ID_PATH = "Файл/@ИдФайл";
        private const string SERVICE_CODE_PATH = "@КодЗапр";
        private const string HELP_TAXES_PATH = "СпрРасБюд";
        private const string ON_DATE_PATH = "@НаДату";
        private const string STATEMENT_BUGET_PATH = "ВыпОперРас";
        private const string YEAR_PATH = "@Год";
        private const string REQUEST_TAX_DECS_PATH = "ПеречНалДекл";
        private const string START_DATE_PATH = "@ДатаНач";
        private const string END_DATE_PATH = "@ДатаКон";
        private const string ACT_CONVOLUTION_PATH = "АктСвер";
        private const string REQUEST_PAY_TAXES = "СпрИспОбяз";

        #endregion

        #region Поля

        /// <summary>
        /// _root is the whole-document navigator, used for file-level attributes; _navigator is the
        /// matched query node, and every relative path below is evaluated against it.
        /// </summary>
        private XPathNavigator _navigator;
        private XPathNavigator _root;
        private int? _serviceCode;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private string _description;
        private string _fileID;

        #endregion

        #region Реализация ICreateQuery5Analyzer

        IQuery5Analyzer ICreateQuery5Analyzer.Create(Stream query)
        {
            // CloseInput = false leaves the caller's stream open; XPathDocument loads the whole
            // document here, so Create no longer needs the stream once it returns.
            var doc = new XPathDocument(XmlReader.Create(query, new XmlReaderSettings { CloseInput = false }));
            _root = doc.CreateNavigator();
            _navigator = _root.XPath(CHECK_QUERY_PATH);
            // A null result tells the caller the stream is not a recognized query; the instance
            // fields are overwritten either way.
            return _navigator != null ? this : null;
        }

        #endregion

        #region Реализация IQuery5Analyzer

        void IQuery5Analyzer.Analyze()
        {
            _fileID = _root.XPathString(ID_PATH);
            _serviceCode = _navigator.XPathInt(SERVICE_CODE_PATH);
            // A missing code leaves the nullable null, which matches no case and falls to the
            // default throw, as does any value outside 1 through 5.
            switch (_serviceCode)
            {
                case 1:
                    FillHelpTaxes();
                    break;
                case 2:
                    FillStatementBuget();
                    break;
                case 3:
                    FillRequestTaxDeclarations();
                    break;
                case 4:
                    FillAct();
                    break;
                case 5:
                    FillRequestPayTaxes();
                    break;
                default:
                    throw new Exception(Text.XmlQueryUnknownServiceCode_Error);
            }
        }

        int? IQuery5Analyzer.ServiceCode { get { return _serviceCode; } }

        DateTime? IQuery5Analyzer.StartDate { get { return _startDate; } }

        DateTime? IQuery5Analyzer.EndDate { get { return _endDate; } }

        string IQuery5Analyzer.Description { get { return _description; } }

        #endregion

        #region Свойства

        /// <summary>
        /// Null until Analyze runs, since only Analyze assigns it.
        /// </summary>
        public string FileID { get { return _fileID; } }

        #endregion

        #region Implementation

        private void FillHelpTaxes()
        {
            var navigator = _navigator.XPath(HELP_TAXES_PATH);
            if (navigator == null)
            {
                throw new Exception(string.Format(Text.XmlQueryServiceCode_Error, _serviceCode));
            }
            // Start and end are the same day; when the date attribute yields null, the current
            // date and time are used instead.
            _endDate = _startDate = navigator.XPathDate(ON_DATE_PATH, "dd.MM.yyyy", null) ?? DateTime.Now;
            _description = string.Format(Text.XmlQueryFileCreateViewToDate_Desription, Text.XmlQueryService_1, _startDate.Value.ToShortDateString());
        }

        private void FillStatementBuget()
        {
            var navigator = _navigator.XPath(STATEMENT_BUGET_PATH);
            if (navigator == null)
            {
                throw new Exception(string.Format(Text.XmlQueryServiceCode_Error, _serviceCode));
            }
            int year = navigator.XPathInt(YEAR_PATH) ?? DateTime.Now.Year;
            // Year 2020 gives 2020-01-01 to 2021-01-01 minus a day, i.e. 2020-12-31; the DateTime
            // constructor throws for years outside 1 to 9999, and year 9999 also throws because
            // year + 1 is out of range.
            _startDate = new DateTime(year, 1, 1);
            _endDate = new DateTime(year + 1, 1, 1).AddDays(-1);
            _description = string.Format(Text.XmlQueryFileCreateViewToYear_Desription, Text.XmlQueryService_2, _startDate.Value.Year.ToString());
        }

        private void FillRequestTaxDeclarations()
        {
            var navigator = _navigator.XPath(REQUEST_TAX_DECS_PATH);
            if (navigator == null)
            {
                throw new Exception(string.Format(Text.XmlQueryServiceCode_Error, _serviceCode));
            }
            // A missing bound falls back to the SqlDateTime limits, 1753-01-01 and 9999-12-31, so
            // an absent start or end leaves that side of the range at its widest.
            _startDate = navigator.XPathDate(START_DATE_PATH, "dd.MM.yyyy", null) ?? SqlDateTime.MinValue.Value;
            _endDate = navigator.XPathDate(END_DATE_PATH, "dd.MM.yyyy", null) ?? SqlDateTime.MaxValue.Value;
            // This uses the service 3 caption.
            _description = string.Format(Text.XmlQueryFileCreateViewPeriod_Desription, Text.XmlQueryService_3, _startDate.Value.ToShortDateString(), _endDate.Value.ToShortDateString());
        }

        private void FillAct()
        {
            var navigator = _navigator.XPath(ACT_CONVOLUTION_PATH);
            if (navigator == null)
            {
                throw new Exception(string.Format(Text.XmlQueryServiceCode_Error, _serviceCode));
            }
            // Joins its strings with dots, e.g. {"31.12", "2020"} gives "31.12.2020", which fits
            // the dd.MM.yyyy format; Aggregate throws on an empty array.
            Func<string[], string> concat = strings =>
                strings.Aggregate((s1, s2) => s1 + "." + s2);
            // The paths are listed date first, then year; concat joins in the order it receives,
            // so that order has to produce text that parses as dd.MM.yyyy. The current time is the
            // fallback on null.
            _endDate = _startDate = navigator.XPathDate("dd.MM.yyyy", null, concat, ON_DATE_PATH, YEAR_PATH) ?? DateTime.Now;
            _description = string.Format(Text.XmlQueryFileCreateViewToDate_Desription, Text.XmlQueryService_4, _startDate.Value.ToShortDateString());
        }

        private void FillRequestPayTaxes()
        {
            var navigator = _navigator.XPath(REQUEST_PAY_TAXES);
            if (navigator == null)
            {
                throw new Exception(string.Format(Text.XmlQueryServiceCode_Error, _serviceCode));
            }
            // Uses the same single-day pattern as service 1, with the service 5 caption.
            _endDate = _startDate = navigator.XPathDate(ON_DATE_PATH, "dd.MM.yyyy", null) ?? DateTime.Now;
            _description = string.Format(Text.XmlQueryFileCreateViewToDate_Desription, Text.XmlQueryService_5, _startDate.Value.ToShortDateString());
        }
        #endregion
    }
}
