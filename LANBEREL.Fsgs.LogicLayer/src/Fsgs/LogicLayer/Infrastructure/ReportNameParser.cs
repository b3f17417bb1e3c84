/*
 * Splits a statistical report file name into its parts with one of two regular expressions and can
 * rebuild the name from those parts. The name is read as OKUD (7 digits), Idf and Idp (1 to 3
 * digits each), OKPO (8 to 14 digits), a 4-digit year and a 1-to-4-digit period number, joined by
 * underscores, optionally followed by extra underscore-prefixed segments and by a "__" date block
 * with an optional "_"-separated system part. Parse fills the properties from a match, Initialize
 * sets them directly, and FullReportName joins them back.
 */
using System;
using System.Globalization;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    /// <summary>
    /// Выполняет парсинг имени файла для статистического отчёта
    /// </summary>
    public sealed class ReportNameParser : IReportNameParser
    {
        /// <summary>
        /// The pieces below are compile-time constants, so using them here is fine; the two Regex
        /// fields are static readonly and initialise in text order, so they must stay after these
        /// two templates.
        /// </summary>
        public static readonly string ReportNameTemplate
            = string.Format("(^{0}_{1}_{2}_{3}_{4}{5}?{6}?).xml", OkudTemplate, IdfTemplate, IdpTemplate, OkpoTemplate,
                            PeriodTemplate, ExtInfoTemplate, DateAndSysInfoTemplate);

        /// <summary>
        /// Same layout, but the date block holds only yyyyMMdd with no hour and minute.
        /// </summary>
        public static readonly string ReportNameTemplateWithoutTime
            = string.Format("(^{0}_{1}_{2}_{3}_{4}{5}?{6}?).xml", OkudTemplate, IdfTemplate, IdpTemplate, OkpoTemplate,
                            PeriodTemplate, ExtInfoTemplate, DateAndSysInfoTemplateWithoutTime);

        private const string OkudTemplate = @"(?<Okud>\d{7})";
        private const string IdfTemplate = @"(?<Idf>\d{1,3})";
        private const string IdpTemplate = @"(?<Idp>\d{1,3})";
        private const string OkpoTemplate = @"(?<Okpo>\d{8,14})";
        private const string PeriodTemplate = @"(?<FullPeriod>((?<PYear>\d{4})_(?<PNumber>\d{1,4})))";
        /// <summary>
        /// Each extra segment keeps its leading underscore in the captured value, which is why
        /// FullReportName appends ExtInfo with no separator.
        /// </summary>
        private const string ExtInfoTemplate = @"(?<ExtraInfo>(_[^_]+)+)";
        private const string DateTemplate = @"(?<Date>(?<Year>\d{4})(?<Month>\d{2})(?<Day>\d{2})(?<Hour>(?:0[0-9]|1[0-9]|2[0-3]))(?<Minutes>[0-5][0-9]))";
        private const string DateAndSysInfoTemplate = @"(?<DateAndSysInfo>__(?:(" + DateTemplate + @"_(?<Sysinfo>.+))" + @"|" + DateTemplate + "))";
        private const string DateAndSysInfoTemplateWithoutTime = @"(?<DateAndSysInfo>__(?:(" + DateTemplateWithoutTime + @"_(?<Sysinfo>.+))" + @"|" + DateTemplateWithoutTime + "))";
        private const string DateTemplateWithoutTime = @"(?<Date>(?<Year>\d{4})(?<Month>\d{2})(?<Day>\d{2}))";
        /// <summary>
        /// IgnoreCase lets the extension and any letters match in either case; Singleline lets the
        /// final Sysinfo group's ".+" run across newlines.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex RegexReportName = new System.Text.RegularExpressions.Regex(ReportNameTemplate, System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex RegexReportNameWithoutTime = new System.Text.RegularExpressions.Regex(ReportNameTemplateWithoutTime, System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

        /// <summary>
        /// Валидно ли имя файла
        /// </summary>
        public bool IsValid { get; private set; }
        /// <summary>
        /// ОКУД
        /// </summary>
        public string Okud { get; private set; }
        /// <summary>
        /// IДФ
        /// </summary>
        public string Idf { get; private set; }
        /// <summary>
        /// ИДП
        /// </summary>
        public string Idp { get; private set; }
        /// <summary>
        /// ОКПО
        /// </summary>
        public string Okpo { get; private set; }
        /// <summary>
        /// Расширения в имени файла
        /// </summary>
        public string ExtInfo { get; private set; }
        /// <summary>
        /// Период
        /// </summary>
        public string FullPeriod { get; private set; }
        /// <summary>
        /// Год
        /// </summary>
        public int Year
        {
            get
            {
                // Year and Period split FullPeriod on '_' and need it set by a successful Parse or
                // by Initialize; int.Parse throws if the first part is not a number.
                return int.Parse(FullPeriod.Split('_')[0]);
            }
        }
        /// <summary>
        /// Период (без года)
        /// </summary>
        public string Period
        {
            get
            {
                return FullPeriod.Split('_')[1];
            }
        }
        /// <summary>
        /// Указан guid
        /// </summary>
        public bool HasGuid
        {
            get 
            { 
                // Any non-empty SysInfo counts, whatever its content.
                return !string.IsNullOrEmpty(SysInfo); 
            }
        }
        /// <summary>
        /// Возвращает дату создания
        /// </summary>
        public DateTime CreatedDate
        {
            get
            {
                // Needs Date as exactly twelve digits, yyyyMMddHHmm; Parse guarantees this only
                // when the name carries a date, and Date is empty otherwise.
                return DateTime.ParseExact(Date, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Дата
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// Системное поле
        /// </summary>
        public string SysInfo { get; set; }

        /// <summary>
        /// Возвращает полное имя файла
        /// </summary>
        public string FullReportName
        {
            get
            {
                // Each optional part is added only when non-empty: ExtInfo as is, Date after "__",
                // SysInfo after "_".
                return string.Format("{0}_{1}_{2}_{3}_{4}{5}{6}{7}.xml", Okud, Idf, Idp, Okpo, FullPeriod,
                                                                         string.IsNullOrEmpty(ExtInfo) ? string.Empty : ExtInfo,
                                                                         string.IsNullOrEmpty(Date) ? string.Empty :  "__" + Date,
                                                                         string.IsNullOrEmpty(SysInfo) ? string.Empty : "_" + SysInfo);
            }
        }

        public void Parse(string reportName)
        {
            bool isTime = true;

            // Парсим имя файла, используя регулярное выражение
            var match = RegexReportName.Match(reportName);
            // The full-time pattern is tried first and the date-only pattern only if it fails; a
            // name matching neither leaves IsValid false on a fresh instance and all properties
            // untouched.
            if (!match.Success)
            {
                match = RegexReportNameWithoutTime.Match(reportName);
                if (!match.Success)
                    return;
                isTime = false;
            }
            // Файл имеет верный формат имени
            IsValid = true;
            Okud = match.Groups["Okud"].Value;
            Idf = match.Groups["Idf"].Value;
            Idp = match.Groups["Idp"].Value;
            Okpo = match.Groups["Okpo"].Value;
            FullPeriod = match.Groups["FullPeriod"].Value;
            ExtInfo = match.Groups["ExtraInfo"].Value;
            Date = match.Groups["Date"].Value;

            // A date-only match gets the current hour and minute appended, e.g. "0905" at 9:05, so
            // Date always has the twelve digits CreatedDate parses.
            if (!isTime)
            {
                var current = DateTime.Now;
                Date = string.Format("{0}{1}{2}", Date, current.Hour.ToString("00"), current.Minute.ToString("00"));
            }
            SysInfo = match.Groups["Sysinfo"].Value;
        }

        /// <summary>
        /// Sets the parts without any checking and leaves IsValid unchanged.
        /// </summary>
        public void Initialize(string okud, string idf, string idp, string okpo, string period, 
                               string exInfo, string date, string sysInfo)
        {
            Okud = okud;
            Idf = idf;
            Idp = idp;
            Okpo = okpo;
            FullPeriod = period;
            ExtInfo = exInfo;
            Date = date;
            SysInfo = sysInfo;
        }
    }
}
