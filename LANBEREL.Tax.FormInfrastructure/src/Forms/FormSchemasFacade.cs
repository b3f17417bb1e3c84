/*
 * Resolves tax form metadata (IFormInfo) for callers, delegating the full form list to an injected
 * IGetFormsInfo and schemas to an IXsdRepository. An incoming XML document is identified in one of
 * two ways: by its KND and version values, read through the search-parameter service, or by XPath
 * paths from an embedded FormPath list that the constructor loads once. When several forms share a
 * KND and version, FilterFormInfoByPeriod picks one. It uses the period code's validity dates from
 * the schedule repository, or the calendar year when there is no code. Lookups by KND and version
 * are memoised in one dictionary guarded by a single lock object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using System.Xml.Linq;
using LANBEREL.Utility.SystemXMLExtensions;
using System.Xml.XPath;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository;
using LANBEREL.FormInfrastructure.Data;

namespace LANBEREL.Tax.FormInfrastructure.Forms
{
    public class FormSchemasFacade : IFormSchemasFacade, IGetFormsInfo, LANBEREL.FormInfrastructure.Services.IFormDetectService
    {
        private const int CacheClearPeriodInSeconds = 60;

        private IGetFormsInfo _accessFormInfo;
        private IXsdRepository _xsdRepository;
        private LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService _searchSrv;
        private IReportingPeriodSet _reportingPeriodSet;
        private ITaxReportingPeriodSheduleRepository _sheduleRepository;

        /// <summary>
        /// Keys are "KND#version" or "KND#version#periodCode#year", so both caching GetFormInfo
        /// overloads share this dictionary. No code in this class removes entries, and null results
        /// are stored too, so a miss is remembered.
        /// </summary>
        private IDictionary<String, IFormInfo> _formsInfoCache;
        /// <summary>
        /// Filled by FillCache from the embedded resource. GetFormName and GetPDFPrintKeyByFormName
        /// search it in resource order, so the first matching entry wins.
        /// </summary>
        protected List<IFormPath> _formPathCache;

        /// <summary>
        /// Both caching GetFormInfo overloads hold this lock for the whole lookup, including the
        /// call to _accessFormInfo.
        /// </summary>
        private object thisLockObject = new object();

        /// <summary>
        /// Создает объект работы с формами отчетности
        /// <param name="loader"></param>
        /// <param name="searchService"></param>
        /// <param name="accessFormInfo">Поставщик сведений для работы с формами отчетности</param>
        /// </summary>
        public FormSchemasFacade(IXsdRepository loader,
            LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService searchService,
            IReportingPeriodSet reportingPeriodSet,
            IGetFormsInfo accessFormInfo,
            ITaxReportingPeriodSheduleRepository sheduleRepository)
        {
            _accessFormInfo = accessFormInfo;
            _xsdRepository = loader;
            _searchSrv = searchService;
            _reportingPeriodSet = reportingPeriodSet;
            _sheduleRepository = sheduleRepository;
            _formsInfoCache = new Dictionary<string, IFormInfo>();
            // FillCache runs here so that _formPathCache exists before GetFormName or
            // GetPDFPrintKeyByFormName is called.
            FillCache();
        }

        #region Получение схемы


        /// <summary>
        /// Возвращает сведения о типах отчетов
        /// </summary>
        /// <returns>Последовательность IFormInfo</returns>
        public IEnumerable<IFormInfo> GetFormsInfo()
        {
            // Not cached: each call returns whatever the injected provider yields at that moment.
            return _accessFormInfo.GetFormsInfo();
        }

        /// <summary>
        /// Возвращает поток с xsd-схемой для переданного типа отчета
        /// </summary>
        /// <param name="info">Сведения о форме</param>
        /// <returns>Поток с xsd-схемой</returns>
        public Stream GetXSD(IFormInfo info)
        {
            return this._xsdRepository.GetSchemaStream(info.SchemaResource);
        }

        /// <summary>
        /// Возвращает схемы
        /// </summary>
        /// <param name="schemaRersourceName"></param>
        /// <returns></returns>
        public IEnumerable<LANBEREL.FormInfrastructure.IXsdSchema> ResolveXsdSchemas(String schemaRersourceName)
        {
            return _xsdRepository.Load(schemaRersourceName);
        }

        /// <summary>
        /// Определяет форму по ее содержимому
        /// </summary>
        /// <param name="file">XML-файл формы</param>
        /// <returns>Сведения о форме</returns>
        public IFormInfo DetectForm(Stream file)
        {
            // KND and version are both read from the same stream by separate calls. If either is
            // absent, detection ends with null.
            var knd = this._searchSrv.GetParamValue(file, LANBEREL.FormInfrastructure.SearchParamEngine.TaxParamNames.AttrKND)?.ToString();
            var version = this._searchSrv.GetParamValue(file, LANBEREL.FormInfrastructure.SearchParamEngine.TaxParamNames.AttrVersion)?.ToString();
            if (knd.IsNull()
                || version.IsNull())
            {
                return null;
            }

            // XmlConvert parses the invariant XML decimal form, e.g. "5.01" becomes 5.01m. Text
            // such as "5,01" throws FormatException.
            var versionDecimal = XmlConvert.ToDecimal(version);

            var infos = new List<IFormInfo>();
            // A form matches when its KND is equal and it has a version numerically equal to the
            // document's, so 5.1 and 5.10 match each other.
            Func<string, decimal, IFormInfo, bool> isSuitable = (string KND, decimal vers, IFormInfo form)
                => form.KND == KND && form.Version.HasValue && vers.Equals(form.Version.Value);
            foreach (var form in this.GetFormsInfo())
            {
                if (isSuitable(knd, versionDecimal, form))
                {
                    infos.Add(form);
                }
                else // если форма основная не подходит, то смотрим в дополнительных
                {
                    // Includes are searched only when the parent does not match, so a matching
                    // parent contributes itself but none of its includes.
                    infos.AddRange(form.Includs.Where(i => isSuitable(knd, versionDecimal, i)));
                }
            }
            // Zero or one candidate is returned directly. Several candidates are narrowed by the
            // document's period and year.
            return this.ChooseFormByPeriod(file, knd, infos);
        }

        private IFormInfo ChooseFormByPeriod(Stream file, string knd, IEnumerable<IFormInfo> formInfos)
        {
            var count = formInfos.Count();
            if (count > 1)
            {
                // Period code and year are read only when KND and version are ambiguous. A
                // non-string period value becomes null through "as", which leads to the year-only
                // filter.
                var periodCode = this._searchSrv.GetParamValue(file, LANBEREL.FormInfrastructure.SearchParamEngine.TaxParamNames.DocPeriod) as string;
                var year = this._searchSrv.GetParamValue(file, LANBEREL.FormInfrastructure.SearchParamEngine.TaxParamNames.DocHeadYear);

                // Without a year the result is null rather than an arbitrary candidate.
                if (year.IsNotNull())
                {
                    // Convert.ToInt32 accepts a boxed number or numeric text such as "2023". Other
                    // text throws FormatException.
                    return FilterFormInfoByPeriod(formInfos, periodCode, Convert.ToInt32(year));
                }

                return null;
            }

            // Zero candidates give null. A single candidate is returned without checking its
            // dates.
            return formInfos.FirstOrDefault();
        }

        /// <summary>
        /// Возвращает сведения о форме для переданных параметров
        /// </summary>
        /// <param name="knd">КНД</param>
        /// <param name="version">Версия формы отчетности</param>
        /// <returns>Сведения о форме</returns>
        public IFormInfo GetFormInfo(string knd, decimal version)
        {
            var hash = "{0}#{1}".SetParams(knd, version);
            lock (thisLockObject)
            {
                if (_formsInfoCache.ContainsKey(hash))
                {
                    return _formsInfoCache[hash];
                }
                // Unlike the four-argument overload, there is no period check here. When several
                // forms share a KND and version, the provider's order decides which one is
                // returned.
                var res = _accessFormInfo.GetFormsInfo().FirstOrDefault(e => e.KND == knd && (e.Version.HasValue ? e.Version.Value == version : false));
                // Stored even when null, so later calls for an unknown pair get null from the
                // cache without asking the provider.
                _formsInfoCache[hash] = res;

                return res;
            }
        }

        /// <summary>
        /// Возвращает текущую версию отчетности на дату составления
        /// </summary>
        /// <param name="knd"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public IFormInfo GetActualFormInfo(string knd, decimal version)
        {
            // Depends on DateTime.Now, so the answer can change over time and is not cached. A
            // form is actual when Start <= now and End is absent or >= now.
            return _accessFormInfo.GetFormsInfo().FirstOrDefault(e => 
                e.KND == knd && (e.Version.HasValue ? e.Version.Value == version && IsActualToDate(e, DateTime.Now) : false));
        }

        /// <summary>
        /// Возвращает сведения о форме для получения записей из профайла
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ITaxReportingInfo> GetReportingInfos()
        {
            return _accessFormInfo.GetReportingInfos();
        }

        /// <summary>
        /// Возвращает сведения для создания отчетности
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public IEnumerable<IReportingInfo> GetAllInfosForCreating(int? year)
        {
            // Drops forms without ReportingInfo and those whose KND is in REQUESTS. When a year is
            // given, KND "1151006" forms are kept only if that year lies between their Start and
            // End years inclusive, e.g. Start 2019 and End 2021 keep 2019 through 2021. Distinct
            // relies on ReportingInfo equality to merge forms sharing one profile.
            return this.GetFormsInfo()
                    .Where(f => f.ReportingInfo != null
                        && !TORDALOR.Tax.RepositoryXml.Constants.REQUESTS.Contains(f.KND)
                        && !(year.HasValue && f.KND == "1151006"
                            && !(f.Start.Year <= year.Value && (f.End.HasValue ? year.Value <= f.End.Value.Year : true)))
                        )
                    .Select(i => i.ReportingInfo).Distinct();
        }

        /// <summary>
        /// Возвращает сведения о форме для переданных параметров
        /// </summary>
        /// <param name="knd">КНД</param>
        /// <returns>Сведения о форме</returns>
        public IFormInfo GetFormInfo(string knd)
        {
            // Takes the first form with this KND whose End is absent or not yet reached. Start is
            // not checked.
            return this.GetFormsInfo().FirstOrDefault(f => f.KND == knd && (!f.End.HasValue || f.End.Value >= DateTime.Now));
        }

        /// <summary>
        /// Возвращает сведения о форме для переданных параметров.
        /// Для отчетностей, которые отправляются несколько раз в течение года,
        /// будет возвращен метод с подходящим для текущей даты периода представления.
        /// </summary>
        /// <param name="knd">КНД.</param>
        /// <param name="version">Версия формы отчетности.</param>
        /// <param name="periodCode">Код периода представления</param>
        /// <param name="year">Год представления</param>
        /// <returns>Сведения о форме</returns>
        public IFormInfo GetFormInfo(string knd, decimal version, string periodCode, int year)
        {
            // A null periodCode becomes empty text in the key, so it shares an entry with "". Both
            // lead to the year-only branch of FilterFormInfoByPeriod.
            var hash = "{0}#{1}#{2}#{3}".SetParams(knd, version, periodCode ?? string.Empty, year);

            lock (thisLockObject)
            {
                if (_formsInfoCache.ContainsKey(hash))
                {
                    return _formsInfoCache[hash];
                }

                var infos = this._accessFormInfo.GetFormsInfo().Where(e => e.KND == knd && (e.Version.HasValue ? e.Version.Value == version : false)).ToList();
                // The period filter runs only for more than one candidate. A single form is
                // returned even if its dates exclude the year.
                var res = infos.Count() > 1
                                ? FilterFormInfoByPeriod(infos, periodCode, year)
                                : infos.FirstOrDefault();

                _formsInfoCache[hash] = res;

                return res;
            }
        }

        /// <summary>
        /// Возвращает имя формы отчетности на основании документа
        /// </summary>
        /// <param name="xml">Поток с xml-документом декларации</param>
        /// <returns>Имя формы</returns>
        public string GetFormName(Stream xml)
        {
            // Rewound before parsing and again afterwards, so the caller gets the stream back at
            // its start. The StreamReader is told to leave the stream open.
            xml.Position = 0;
            using (StreamReader sr = new StreamReader(xml, xml.GetEncoding(), true, 1024, true))
            using (XmlReader reader = XmlReader.Create(sr))
            {
                XDocument doc = XDocument.Load(reader);
                doc.ClearRequiredNamespace();
                // Paths are tried in resource order, and the first that selects any element names
                // the form. If none matches, the result is null.
                var form = _formPathCache.FirstOrDefault(f => doc.XPathSelectElement(f.Path) != null);
                xml.Position = 0;
                return form != null ? form.FormName : null;
            }
        }

        /// <summary>
        /// Возвращает ключ PDF-печати по имени формы
        /// </summary>
        /// <param name="xamlFormName">Имя формы</param>
        /// <returns></returns>
        public string GetPDFPrintKeyByFormName(string xamlFormName)
        {
            // An unknown form name yields an empty string, not null.
            var form = _formPathCache.FirstOrDefault(f => f.FormName == xamlFormName);
            if (form == null)
            {
                return string.Empty;
            }

            return form.PDFPrintKey;
        }

        /// <summary>
        /// Возвращает актуальную информацию о форме для указанного профайла
        /// </summary>
        /// <param name="info">Статические метаданные профайла</param>
        /// <param name="period">Период отчетности</param>
        /// <param name="year">Год</param>
        /// <param name="onlyWithVisualForm">Только профайлы, для которых есть форма</param>
        /// <returns></returns>
        public IFormInfo GetFormByPeriod(IReportingInfo info, IReportingPeriod period, int year, bool onlyWithVisualForm = false)
        {
            // Candidates are sorted by version ascending. FilterFormInfoByPeriod then sorts by
            // Start descending with a stable sort, so among equal Start dates the lowest version
            // is returned.
            var items = this.GetFormsInfo()
                .Where(f => f.ReportingInfo != null && f.ReportingInfo.Identifier == info.Identifier)
                .OrderBy(f => f.Version).ToList();

            if (onlyWithVisualForm)
            {
                // Forms without a FormResource are dropped. This can leave no candidates, in which
                // case the result is null.
                items = items.Where(f => !String.IsNullOrWhiteSpace(f.FormResource)).ToList();
            }

            // A null period passes a null code, which selects the year-only filter.
            return this.FilterFormInfoByPeriod(items, period?.PeriodCode, year);
        }

        /// <summary>
        /// Возвращает сведения о форме, действующей в периоде
        /// </summary>
        /// <param name="infos"></param>
        /// <param name="periodCode"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        private IFormInfo FilterFormInfoByPeriod(IEnumerable<IFormInfo> infos, string periodCode, int year)
        {
            // With a code, a form qualifies if it is actual on any validity date the schedule
            // gives for that code and year, and the latest Start wins. An empty schedule yields
            // null.
            if (!string.IsNullOrEmpty(periodCode))
            {
                var datesValidity = this._sheduleRepository.GetDatesValidityFor(periodCode, year);
                return datesValidity.Any()
                    ? infos
                        .Where(i => datesValidity.Any(d => IsActualToDate(i, d)))
                        .OrderByDescending(d => d.Start)
                        .FirstOrDefault()
                    : null;
            }

            // Without a code, a form qualifies when its Start year <= year <= its End year, with
            // no End counting as open. E.g. forms starting 2019 and 2021 with no End both fit
            // 2022, and the 2021 one is returned.
            return infos.Where(f => f.Start.Year <= year && (!f.End.HasValue || f.End.Value.Year >= year)).OrderByDescending(d => d.Start).FirstOrDefault();
        }

        public IEnumerable<IReportingPeriod> GetPeriodsFor(IReportingInfo reportingInfo)
        {
            // Uses the profile's own period codes whatever the year.
            return GetPeriodsByCodes(reportingInfo.PeriodCodes);
        }

        public IEnumerable<IReportingPeriod> GetPeriodsFor(IReportingInfo reportingInfo, int year)
        {
            // The first form of this profile valid in the year, judged by Start and End years,
            // supplies PeriodsCodes in place of the profile's PeriodCodes. If no form is found,
            // the profile's own codes are used.
            var formInfo = GetFormsInfo().Where(f => f.ReportingInfo != null
                                                && f.ReportingInfo.Identifier == reportingInfo.Identifier
                                                && f.Start.Year <= year
                                                && (!f.End.HasValue || f.End.Value.Year >= year)).FirstOrDefault();
            var reportingInfoCodes = formInfo == null
                ? reportingInfo.PeriodCodes
                : formInfo.PeriodsCodes;
            return GetPeriodsByCodes(reportingInfoCodes);
        }


        private IEnumerable<IReportingPeriod> GetPeriodsByCodes(IEnumerable<string> codes)
        {
            // Null or empty codes are skipped, while order and duplicates are kept. Every other
            // code must exist in AllPeriods, because First throws InvalidOperationException when
            // nothing matches.
            if (codes.Any())
            {
                var items = new List<IReportingPeriod>();
                foreach (var periodCode in codes)
                {
                    if (periodCode.IsNotNullEmpty())
                    {
                        var period = _reportingPeriodSet.AllPeriods.First(p => p.PeriodCode == periodCode);
                        items.Add(period);
                    }
                }
                return items;
            }

            return Enumerable.Empty<IReportingPeriod>();
        }

        #endregion

        /// <summary>
        /// A null date counts as actual for every form. Otherwise both bounds are inclusive, so a
        /// date equal to Start or End counts.
        /// </summary>
        private bool IsActualToDate(IFormInfo form, DateTime? date)
        {
            if (date == null)
            {
                return true;
            }

            if (form.Start <= date)
            {
                return form.End != null
                    ? form.End >= date
                    : true;
            }

            return false;
        }

        /// <summary>
        /// Заполняет кэш формами
        /// </summary>
        protected void FillCache()
        {
            // Replaces the list rather than appending, so a repeated call rebuilds it from the
            // resource.
            _formPathCache = new List<IFormPath>();
            XmlReader reader = XmlReader.Create(this.GetType().Assembly.GetManifestResourceStream(LANBEREL.Tax.FormInfrastructure.Properties.Settings.Default.FormPathResource));

            reader.MoveToContent();
            // MoveToEntity stops on each FormPath element, and Deserialize consumes that element,
            // which moves the reader past it so the loop advances. End of input ends the loop.
            while (MoveToEntity(reader))
            {
                var sr = new System.Xml.Serialization.XmlSerializer(typeof(FormPath));
                var item = (FormPath)sr.Deserialize(reader);
                _formPathCache.Add(item);
            }
        }

        /// <summary>
        /// Перейти к следующему элементу FormPath
        /// </summary>
        protected bool MoveToEntity(XmlReader reader)
        {
            // reader.Name includes any prefix, so only an element written exactly as FormPath
            // stops the scan.
            while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || reader.Name != "FormPath"))
            {
                reader.Read();
            }

            return !reader.EOF;
        }
    }
}
