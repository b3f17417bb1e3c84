/*
 * Reads a statistical report, given as a path, a byte array or a stream, and builds a ReportInfo
 * from the root element's code, year and period attributes, a form name looked up by that code,
 * and a period type taken from the parsed file name. Every GetReportInfo overload ends in the
 * stream version, which resets the error pool, loads the XML, parses the name and then builds the
 * result. Problems are collected rather than thrown, so callers read IsValid and ErrorText after
 * the call to learn whether the returned values can be used.
 */
using System;
using System.IO;
using System.Xml;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Fsgs.LogicLayer.Infrastructure.Managers
{
    public class StatisticalReportManager
    {
        private XmlElement _reportNode;
        private IReportNameParser _nameParser;
        private ErrorPool _errorPool;
        private IConnection _connection;

        public const string ValueNotDefined = "Не определено";

        public StatisticalReportManager(IConnection conn)
        {
            _connection = conn;
        }
        
        /// <summary>
        /// _errorPool is created only inside GetReportInfo, so IsValid and ErrorText describe the
        /// most recent report and need at least one call first.
        /// </summary>
        public bool IsValid 
        {
            get 
            {
                return !_errorPool.HasErrors;
            }
        }

        public string ErrorText 
        {
            get 
            {
                return _errorPool.ToString();
            }
        }

        /// <summary>
        /// Возвращает информацию об отчетном документе
        /// </summary>
        /// <param name="reportPath">Полный путь к xml-файлу статистического отчета</param>
        /// <returns>Информация об отчетном документе</returns>
        public ReportInfo GetReportInfo(string reportPath)
        {
            // FileMode.Open requires the file to exist; only the file name, not its directory, is
            // passed on for name parsing.
            using (var stream = new FileStream(reportPath, FileMode.Open))
            {
                return GetReportInfo(Path.GetFileName(reportPath), stream);
            }
        }

        /// <summary>
        /// Возвращает информацию об отчетном документе
        /// </summary>
        /// <param name="reportName">Имя xml-файла статистического отчета</param>
        /// <param name="reportContent">Содержимое файла статистического отчета</param>
        /// <returns>Информация об отчетном документе</returns>
        public ReportInfo GetReportInfo(string reportName, byte[] reportContent)
        {
            using (Stream stream = StreamLocator.GetTempStream(reportContent))
            {
                return GetReportInfo(reportName, stream);
            }
        }

        /// <summary>
        /// Возвращает информацию об отчетном документе
        /// </summary>
        /// <param name="reportName">Имя xml-файла статистического отчета</param>
        /// <param name="xmlStream">Поток файла статистического отчета</param>
        /// <returns>Информация об отчетном документе</returns>
        public ReportInfo GetReportInfo(string reportName, Stream xmlStream)
        {
            // Order matters: the pool is replaced first so errors from a previous report are
            // dropped, and both the XML root and the name parser must be set before BuildInfo,
            // which reads _reportNode through GetAttribute and _nameParser through GetPeriodType.
            InitErrorPool();
            SetReportNode(xmlStream);
            SetNameParser(reportName);
            return BuildInfo();
        }


        private ReportInfo BuildInfo()
        {
            var info = new ReportInfo();
            info.FormIdentifier = GetAttribute("code");
            info.FormName = GetFormName(info.FormIdentifier);
            info.Year = GetAttribute("year");
            info.PeriodType = GetPeriodType();
            info.PeriodNumber = GetAttribute("period");
            info.Number = "1";
            info.Type = ReportType.Statistical;
            return info;
        }

        private void InitErrorPool()
        {
            _errorPool = new ErrorPool();
        }
        
        private void SetReportNode(Stream xmlStream)
        {
            try
            {
                // The stream is rewound so the whole document is read even if the caller already
                // consumed part of it; this needs a seekable stream.
                xmlStream.Position = 0;
                var report = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the document are not
                // fetched while loading.
                report.XmlResolver = null;
                report.Load(xmlStream);
                _reportNode = report.DocumentElement;
            }
            catch (Exception ex)
            {
                _errorPool.ThrowException("Не удалось прочитать xml файл: {0}", ex.Message);
            }
        }

        private void SetNameParser(string reportName)
        {
            _nameParser = NameParcersFactory.Instance.GetNameParcer(
                    new ParcersFactoryParamInfo(ParcersParamName.Connection, _connection));

            _nameParser.Parse(reportName);

            // An unrecognised name is recorded, not thrown; GetPeriodType later returns null for
            // it without adding a second error.
            if (!_nameParser.IsValid)
                AddError("Имя файла не соответствует формату.");
        }

        private string GetAttribute(string name)
        {
            var attribute = _reportNode.Attributes[name];

            // A missing attribute yields the placeholder text instead of null, so building
            // continues and every missing attribute is reported in one pass.
            if (attribute == null)
            {
                AddError("В отчёте не найден атрибут с именем " + name);
                return ValueNotDefined;
            }

            return attribute.Value;
        }

        private void AddError(string error)
        {
            _errorPool.AddError(error);
        }

        private string GetFormName(string formCode)
        {
            var name = Dictionary.NameByOkud(formCode);

            if (name.IsNullEmpty())
            {
                name = ValueNotDefined;
                AddError("По коду формы не удалось определить её наименование.");
            }

            return name;
        }

        private ReportPeriodType? GetPeriodType()
        {
            if (!_nameParser.IsValid)
                return null;

            var idp = _nameParser.Idp;

            // "000" and "0" are checked before trimming because Trim('0') would turn both into an
            // empty string, which matches none of the codes below.
            if (idp == "000" ||
                idp == "0")
                return ReportPeriodType.Project;

            // Zeros are stripped from both ends, so "012" becomes "12" (Month) and "004" becomes
            // "4" (Quarter); "00" trims to an empty string and falls through to the error at the
            // end.
            idp = _nameParser.Idp.Trim('0');

            if (idp == "1")
                return ReportPeriodType.Year;

            if (idp == "2")
                return ReportPeriodType.HalfYear;

            if (idp == "4")
                return ReportPeriodType.Quarter;

            if (idp == "12")
                return ReportPeriodType.Month;

            if (idp == "36")
                return ReportPeriodType.ThreeYear;

            if (idp == "56")
                return ReportPeriodType.FiveYear;

            AddError("Не удалось определить тип отчётного периода");
            return null;
        }
    }
}
