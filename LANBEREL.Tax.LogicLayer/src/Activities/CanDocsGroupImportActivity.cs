/*
 * Inspects a set of file paths chosen for import and decides which grouped import, if any, applies
 * to them, building the child activities that will carry it out. The caller sets the paths and the
 * confirm and company-choice callbacks, then runs the activity. InnerRun first refuses the whole
 * set when any file name already exists in the document repository, then tries a fixed chain of
 * detectors in order and stops at the first that succeeds. Each detector parses file names with
 * XmlTaxFileName, and most also check a value read from the file and collect attachment files
 * named inside its XML. On success a detector sets ImportActivities and FilesToGroupImport, and
 * CanImport reports whether one matched.
 */
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Activities.Documents.Import.DocumentsGroupImport.NDS.Utility;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.UnitOfWork;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Гипер-активность группового импорта документов Ндса
    /// </summary>
    public sealed class CanDocsGroupImportActivity : Activity, ICanDocsGroupImportActivity<string>
    {
        /// <summary>
        /// Признак наличия документов для импорта, необходимо отобразить групповой импорт Ндса
        /// </summary>
        private bool _canImport = false;

        /// <summary>
        /// Пути к импортируемым документам
        /// </summary>
        private IEnumerable<string> _documentsPathes;

        /// <summary>
        /// Функция подтверждения импорта
        /// </summary>
        private Func<string, bool> _showConfirmFunc;

        /// <summary>
        /// Функция выбора компании
        /// </summary>
        private Func<IEnumerable<ICompany>, ICompany> _chooseCompanyFunc;

        #region Дополнительные зависимости для гипер-активности импорта Ндса

        /// <summary>
        /// Of these dependencies, the search, settings, data facade, unit-of-work and file services
        /// and the view factory are used here directly; the rest are only forwarded to the child
        /// import activities that the detectors build.
        /// </summary>
        private readonly ISearchParamEngineService _searchService;

        private readonly ITaxSettingsService _settingsService;
        private readonly ITaxDalFacade _dalFacade;

        private readonly ITaxUoWService _uowService;

        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        private readonly IReportingDataManageService _reportingDataManageService;

        private readonly IEventAggregator _eventAggregator;

        private readonly ITaxActivitiesSet _activitiesSet;

        private readonly IDocumentSaveService _saveService;

        private readonly IFormSchemasFacade _schemaFacade;

        private readonly IFileNameTransformsFactory _fileNameTransforms;

        private readonly IDocumentInfoFactory _documentInfoFactory;

        private readonly IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// Builds the view shown for a large or archived NDS group from the group's files (sections
        /// plus the NDS file) and the company-choice callback; it is called lazily by the activity
        /// returned from GetGroupImportNdsActivity, not during detection.
        /// </summary>
        private readonly Func<IEnumerable<string>, Func<IEnumerable<ICompany>, ICompany>, object> _getGroupImportView;

        private readonly IDocumentTransformFactory _transformFactory;

        private readonly IContentTypeService _contentTypeServicer;

        private readonly IFileService _fileService;

        /// <summary>
        /// Entries are compared with the parsed name's type and subtype joined by an underscore,
        /// and must be equal exactly, case included, for CanImportMonitoring to accept the file.
        /// </summary>
        private readonly string[] MonitoringFilePrefx = new[]
        { 
            "ON_UCHPOLNALMON",
            "ON_SRSVKNALMON",
            "ON_UVUSPRNM",
            "ON_RIVNALMON",
            "ON_UVSOGLMMNO",
            "ON_UVVPRMMNO",
            "ON_RAZNMMNO",
            "ON_UVVPRMMNO" 
        };
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public CanDocsGroupImportActivity(Func<IEnumerable<string>, Func<IEnumerable<ICompany>, ICompany>, object> getGroupImportView, ITaxSettingsService settingsService, ISearchParamEngineService searchService, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxReportingStatisticRepository reportingStatistic, IReportingDataManageService reportingDataManageService, IEventAggregator eventAggregator, ITaxActivitiesSet activitiesSet, IDocumentSaveService saveService, IFormSchemasFacade schemaFacade, IFileNameTransformsFactory fileNameTransforms, IDocumentInfoFactory documentInfoFactory, IWindowsIdentifyService windowsIdentifyService, IDocumentTransformFactory transformFactory, IContentTypeService contentTypeServicer, IFileService fileService)
        {
            // Dependencies are stored without null checks, so a missing one only shows up when the
            // method that uses it runs.
            _reportingStatistic = reportingStatistic;
            _reportingDataManageService = reportingDataManageService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _searchService = searchService;

            _getGroupImportView = getGroupImportView;

            _settingsService = settingsService;
            _eventAggregator = eventAggregator;

            _activitiesSet = activitiesSet;

            _saveService = saveService;

            _schemaFacade = schemaFacade;

            _fileNameTransforms = fileNameTransforms;
            _documentInfoFactory = documentInfoFactory;
            _windowsIdentifyService = windowsIdentifyService;

            _transformFactory = transformFactory;
            _contentTypeServicer = contentTypeServicer;

            _fileService = fileService;
        }

        /// <summary>
        /// Есть документы для группового импорта ндс
        /// </summary>
        public bool CanImport
        {
            // Stays false until InnerRun reaches the detector chain; it is reassigned on each run,
            // but keeps its previous value when the duplicate-name check throws first.
            get { return _canImport; }
        }

        /// <summary>
        /// Доп. активности, которые будут добавлены в главное активность
        /// </summary>
        /// <returns>Массив активностей</returns>
        public IEnumerable<IDocumentsGroupImportActivity> ImportActivities { get; private set; }

        /// <summary>
        /// Файлы, которые входят в группировку
        /// </summary>
        public IEnumerable<string> FilesToGroupImport { get; private set; }


        /// <summary>
        /// Установка информации о документах, которые необходимо импортировать
        /// </summary>
        /// <param name="importInfo">Информация для импорта</param>
        public void SetImporInfo(IEnumerable<string> importInfo)
        {
            // The sequence is kept as given and enumerated again by the duplicate check and by
            // every detector, so a lazily built sequence is re-evaluated each time; it must be set
            // before the run, since a null value makes InnerRun fail in its first loop.
            _documentsPathes = importInfo;
        }

        /// <summary>
        /// Установить функция показа подтверждения
        /// </summary>
        /// <param name="showConfirm">Функция</param>
        public void SetShowConfirm(Func<string, bool> showConfirm)
        {
            // Must be set before the run: detectors pass the current delegate into each child
            // activity they construct, so a later call does not reach activities already built.
            _showConfirmFunc = showConfirm;
        }

        /// <summary>
        /// Установить функция выбора компании
        /// </summary>
        public void SetChooseCompanyFunc(Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            // Same ordering rule as the confirm callback, with one exception: the view factory
            // lambda for a large NDS group reads this field only when it is invoked, so it sees
            // the value current at that moment.
            _chooseCompanyFunc = chooseCompanyFunc;
        }

        /// <summary>
        /// Основная логика
        /// </summary>
        /// <param name="progress">Отчет о прогрессе</param>
        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(Text.StartGroupImport);

            // All name checks run inside one read-only unit-of-work scope, which is disposed
            // before any detector starts.
            using (_uowService.GetReadonlyScope())
            {
                foreach (var filePath in _documentsPathes)
                {
                    var fileName = Path.GetFileName(filePath);

                    // The repository is matched on the bare file name, not the full path, and a
                    // match aborts the whole run; for example importing C:\a\x.xml is refused when
                    // any stored document has OriginalName x.xml, wherever it came from.
                    if (_dalFacade.Repositories.DocumentRepository.QueryExists(
                        new TaxDocumentQueryParam { OriginalName = fileName }))
                    {
                        throw new Exception(string.Format("Документ с именем {0} уже присутствует в системе.", fileName));
                    }
                }
            }

            // The || chain short-circuits, so detectors run in this order and the first returning
            // true wins; later ones are not evaluated and do not overwrite the properties.
            // Exceptions thrown by a detector, apart from those caught inside CanImportObr's
            // per-file loop, propagate out of the run.
            _canImport = CanImportNDS(progress) || CanImportRegistry(progress) || CanImportBuh(progress) || CanImportSvobnal(progress) || CanImportJaloba(progress) || CanImportMonitoring(progress) || CanImportSoobChen(progress) || CanImportMotivOpinion(progress) || CanImportObr(progress);
        }

        /// <summary>
        /// Может ли быть запущен импорт документов Ндс
        /// </summary>
        /// <param name="progress">Отчет о прогрессе выполнения</param>
        /// <returns>Признак возможности импорта</returns>
        private bool CanImportNDS(IProgressReport progress)
        {
            // The result is a materialized collection of NDS files that passed the content-date
            // check, so the repeated enumerations below do not reopen or reparse those files.
            var ndsFiles = GetNdsFiles(progress);
            if (ndsFiles.Any())
            {
                ICollection<IDocumentsGroupImportActivity> documents = new List<IDocumentsGroupImportActivity>();

                foreach (var ndsFile in ndsFiles)
                {
                    // Each NDS file gets its own activity; a missing section or an unparsable file
                    // throws out of the whole run rather than skipping that file.
                    var groupActivity = GetGroupImportNdsActivity(ndsFile, progress);
                    if (groupActivity != null)
                    {
                        documents.Add(groupActivity);
                    }
                }

                ImportActivities = documents;

                // The group covers the NDS files plus every input path that equals, as an exact
                // string, a section path built from an NDS file's directory and a section name.
                // GetSectionsNamesFromNds re-reads and parses an NDS file for each pair tested, so
                // n inputs and k NDS files cost up to n×k parses; Union drops duplicates and
                // ToArray fixes the result.
                FilesToGroupImport = ndsFiles.Union(
                    _documentsPathes.Where(d => ndsFiles.Any(n => GetSectionsNamesFromNds(n).Contains(d)))) 
                    .ToArray();

                return documents.Any();
            }

            return false;
        }

        /// <summary>
        /// Получить активность группового импорта документов Ндса
        /// </summary>
        /// <param name="ndsFile">Имя файла с обертками</param>
        /// <param name="progress">Прогресс</param>        
        /// <returns>Активность группового импорта панируемых документов из указанного файла</returns>
        private IDocumentsGroupImportActivity GetGroupImportNdsActivity(string ndsFile, IProgressReport progress)
        {
            // Требуемый размер группы в мегабайтах
            var maxNdsGroupSizeMb = _settingsService.GetSetting<string>("tax:MaxNdsGroupSizeMB")
                .ToDecimal() * 1024 * 1024;  // перевод в байты

            // Считываем имена файлов разделов обертки Ндс
            var sectionsNames = GetSectionsNamesFromNds(ndsFile);

            // Проверка наличия архивов с именами разделами
            bool hasArchive;
            // The size limit setting is text converted to a decimal and multiplied by 1024×1024,
            // so "20" gives 20,971,520 bytes. The group size is summed only over section files
            // that were found, and a zipped section counts with the length of its .zip file.
            IList<string> notFound;
            IList<string> existsFile;
            (hasArchive, existsFile, notFound) = ExistsZipSectionsNames(sectionsNames, ndsFile);

            // Вычисляем размер всей группы
            long sizeBytes = existsFile.Select(d => new FileInfo(d)).Sum(f => f.Length);

            // Если хоть один файл из импортируемой оболочки не найден в системе, то при групповом импорте декларации не будет выводиться сообщение об этом и ...
            if (notFound.Count() > 0)
            {
                // Every missing section aborts the run: each bare missing name is appended after a
                // newline, and the joined list is passed to SetParams together with the message
                // template.
                var messageBuilder = new StringBuilder();
                foreach (var name in notFound) messageBuilder.Append("\n" + name);

                throw new Exception("В импортируемом файле присутствует раздел с именем {0}, но файл {0} не найден".SetParams(messageBuilder));
            }

            // Если размер файлов для импорта больше указанного размера или файлы вообще сжаты
            if (sizeBytes > maxNdsGroupSizeMb || hasArchive)
            {
                // Reached when the summed size exceeds the limit or any section exists only as a
                // .zip; for example two 15 MB sections against a 20 MB limit exceed 20,971,520
                // bytes. The NDS file is appended so that the view receives the whole group, and
                // the returned activity builds that view only when it runs.
                existsFile.Add(ndsFile); // Добавляем сам файл с обертками Ндса

                progress.ReportProgress(Text.GroupImport_NdsExist);

                return new ShowNdsGroupImportActivity(() => _getGroupImportView(existsFile, _chooseCompanyFunc));
            }

            // Otherwise the group is within the limit and unarchived, and the NDS file goes to an
            // activity that imports it with its sections; the callbacks passed here are the values
            // current at this moment.
            return new NdsWithSectionsImportActivity(
                    ndsFile,
                    _searchService,
                    _dalFacade,
                    _uowService,
                    _reportingStatistic,
                    _reportingDataManageService,
                    _eventAggregator,
                    _activitiesSet,
                    _showConfirmFunc,
                    _saveService,
                    _schemaFacade,
                    _fileNameTransforms,
                    _documentInfoFactory,
                    _windowsIdentifyService,
                    _transformFactory,
                    _chooseCompanyFunc);
        }

        /// <summary>
        /// Получить список файлов Ндс
        /// </summary>
        /// <param name="progress">Отчет о выполнении</param>
        /// <returns>Перечень файлов</returns>
        private IEnumerable<string> GetNdsFiles(IProgressReport progress)
        {
            // Keeps the paths whose file name parses as XmlTaxFileName with type NO and subtype
            // NDS; the query is lazy, so Count and the loop below each parse the names again.
            var validFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                .Where(d => d.Value.IsNotNull())
                .Where(t => t.Value.TaxType == "NO" && t.Value.TaxSubtype == "NDS");

            if (validFiles.Count() == 0)
            {
                return new string[0];
            }

            var result = new List<string>();
            foreach (var validFile in validFiles)
            {
                var path = validFile.Key;

                // Each candidate is opened read-only and the search service reads its content-date
                // parameter from the stream; a file without that parameter is dropped without a
                // message, while a file that cannot be opened throws out of the run.
                using (var stream = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    var contentDateParam = _searchService.GetParamValue(stream, TaxParamNames.ContentDate);
                    if (contentDateParam.IsNotNull())
                    {
                        // The value converted by ToDecimal is kept only when it equals one of the
                        // six listed decimals, 5.04 to 5.09 in steps of 0.01; for instance "5.07"
                        // is kept, while "5.03" or "5.10" is not.
                        var date = ((string)contentDateParam).ToDecimal();
                        if (date == 5.04m || date == 5.05m || date == 5.06m || date == 5.07m || date == 5.08m || date == 5.09m)
                        {
                            result.Add(path);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Получить список имен разделов Ндс
        /// </summary>
        /// <param name="ndsFilePath">Имя файла Ндс</param>
        /// <returns>Перечень имен раздоелов</returns>
        private IList<string> GetSectionsNamesFromNds(string ndsFilePath)
        {
            // Section names are resolved against the NDS file's own directory, so the sections
            // must sit next to it; GetAttachPath throws for a name that resolves outside that
            // directory.
            var dir = Path.GetDirectoryName(ndsFilePath);

            // XElement.Load reads the whole document into memory before the parser sees it;
            // CloseInput makes the reader close the stream when it is disposed.
            using (var fs = File.OpenRead(ndsFilePath))
            using (var reader = XmlReader.Create(fs, new XmlReaderSettings { CloseInput = true }))
            {
                var fileWithSections = new NdsFileXmlParser(XElement.Load(reader));

                // ToList runs GetAttachPath over every name right away, so a name leaving the
                // directory throws inside this method.
                var fileNames = fileWithSections.GetAllFilesNames()
                    .Select(t => GetAttachPath(dir, t))
                    .ToList();

                return fileNames;
            }
        }

        /// <summary>
        /// Проверка на наличие архивов
        /// </summary>
        /// <param name="sectionsNames">Имена разделов</param>
        /// <param name="ndsFilePath">Имя файла где содержится раздел</param>
        /// <returns>Есть ли архивы, существующие файлы и имена файлов которые не были найдены</returns>
        private (
        bool,                   // есть ли архивы по указанному пути
        IList<string>,          //существующие файлы c "оболочки" Ндс
        IList<string>           // имена файлов которые не были найдены
        ) ExistsZipSectionsNames(IEnumerable<string> sectionsNames, string ndsFilePath)
        {
            const string extension = ".zip";

            var notFound = new List<string>();
            var existsFile = new List<string>();

            var hasArchive = false;
            foreach (var section in sectionsNames)
            {
                var zipSection = $"{section}{extension}";

                // A plain file at the exact path is preferred, and the .zip variant is tried only
                // when it is absent. For example, with dir\s1.xml missing and dir\s1.xml.zip
                // present, the .zip path is added and the archive flag is set; with neither
                // present, only the bare name s1.xml goes to the not-found list for the error
                // message.
                if (File.Exists(section))
                {
                    existsFile.Add(section);
                }
                else if (File.Exists(zipSection))
                {
                    existsFile.Add(zipSection);
                    hasArchive = true;
                }
                else
                {
                    notFound.Add(Path.GetFileName(section));
                }
            }

            return (hasArchive, existsFile, notFound);
        }

        private bool CanImportObr(IProgressReport progress)
        {
            // Unlike the other single-file detectors, several files of type IU, subtype OBRNP may
            // be handled together, with one activity each.
            var obrFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                .Where(d => d.Value.IsNotNull())
                .Where(t => t.Value.TaxType == "IU" && t.Value.TaxSubtype == "OBRNP");

            if (obrFiles.Count() == 0)
            {
                return false;
            }

            // Every candidate path is recorded before its file is opened or checked, so
            // FilesToGroupImport lists all OBRNP files, including those that got no activity or
            // failed.
            var filesWithActivity = new List<string>();

            var result = new List<IDocumentsGroupImportActivity>();
            foreach (var obrFile in obrFiles)
            {
                // A failure for one file, such as a missing attachment, is reported through
                // progress and the loop goes on to the next file.
                try
                {
                    var path = obrFile.Key;
                    filesWithActivity.Add(path);

                    using (var stream = File.Open(path, FileMode.Open, FileAccess.Read))
                    {
                        var innParam = _searchService.GetParamValue(stream, TaxParamNames.KND);
                        // Only a file whose form code (KND) is exactly this value gets an
                        // activity.
                        if (innParam.IsNotNull() && ((string)innParam) == "1166102")
                        {
                            // The same stream, already read for the form code, is passed on;
                            // GetAttachFromObr rewinds it before loading the XML.
                            var attachs = GetAttachFromObr(Path.GetDirectoryName(path), stream);
                            result.Add(new TaxGroupImportActivity(
                                obrFile.Value, 
                                path, 
                                attachs, 
                                _searchService, 
                                _dalFacade, 
                                _uowService, 
                                _eventAggregator, 
                                _activitiesSet, 
                                _showConfirmFunc,
                                _saveService,
                                _schemaFacade,
                                _reportingDataManageService,
                                _reportingStatistic,
                                _fileNameTransforms,
                                _documentInfoFactory,
                                _contentTypeServicer,
                                _chooseCompanyFunc,
                                _fileService
                                ));
                        }
                    }
                }
                catch (Exception ex)
                {
                    progress.ReportError(ex.Message);
                }
            }

            // When no file produced an activity, the detector reports no match and leaves both
            // properties untouched.
            if (result.Count == 0)
            {
                return false;
            }

            ImportActivities = result;
            FilesToGroupImport = filesWithActivity;

            return true;
        }

        private IDictionary<string, AttachmentType> GetAttachFromObr(string obrDir, Stream content)
        {
            // Attachment names are the text of the НаимПрил elements found at this path; each name
            // is matched in the directory as name.* rather than as an exact file name.
            const string xpath = @"//Файл/Документ/ОбращИнф/Прил/НаимПрил";

            // The caller's stream was already read for the form code, so it is rewound before
            // loading; otherwise loading would start mid-document.
            content.Position = 0;
            var result = new Dictionary<string, AttachmentType>();
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(content);
            var nodeList = xmlDoc.SelectNodes(xpath);
            foreach (var node in nodeList.OfType<XmlNode>())
            {
                var name = node.InnerText;

                if (name.IsNotNullEmpty())
                {
                    // The returned path is discarded; the call is kept for its check, which throws
                    // when the name resolves outside the document's directory.
                    GetAttachPath(obrDir, name);
                    // Exactly one file with this name and any extension is required: for the name
                    // scan, finding only scan.pdf succeeds, finding both scan.pdf and scan.jpg
                    // throws, and finding nothing throws. Each match is typed Nonformal, and a
                    // file listed twice makes Dictionary.Add throw.
                    var files = Directory.GetFiles(obrDir, string.Format("{0}.*", name));
                    if (files.Count() == 1)
                    {
                        var fileName = Path.Combine(obrDir, files.First());
                        result.Add(fileName, AttachmentType.Nonformal);
                    }
                    else
                    {
                        if (files.Count() > 1)
                        {
                            throw new Exception(string.Format("Найдено несколько файлов с именем {0}", name));
                        }

                        throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", name, name));
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Может ли быть запущен импорт документов реестра
        /// </summary>
        /// <param name="progress">Отчет о прогрессе выполнения</param>
        /// <returns>Признак возможности импорта</returns>
        private bool CanImportRegistry(IProgressReport progress)
        {
            // The paths become a dictionary keyed by path, which throws if the same path is given
            // twice, and are then filtered on the parsed name. A name qualifies with type KO and a
            // subtype that starts with RR and has no dot, or, whatever its type, with a subtype
            // containing one of three fixed tokens not followed by a dot: RR198.7.3TD passes,
            // RR198.7.3TD.1 does not.
            var validFiles = _documentsPathes.ToDictionary(d => d, d => XmlTaxFileName.TryParse(Path.GetFileName(d)))
                .Where(d => d.Value.IsNotNull())
                .Where(
                t => ((t.Value.TaxType == "KO" && t.Value.TaxSubtype.StartsWith("RR") && !t.Value.TaxSubtype.Contains(".")) ||
                (t.Value.TaxSubtype.Contains("RR198.7.3TD") && !t.Value.TaxSubtype.Contains("RR198.7.3TD.")) || 
                (t.Value.TaxSubtype.Contains("RR198.7.34TD") && !t.Value.TaxSubtype.Contains("RR198.7.34TD.")) || 
                (t.Value.TaxSubtype.Contains("RRAKZ.201.19") && !t.Value.TaxSubtype.Contains("RRAKZ.201.19."))));

            if (validFiles.Count() == 0)
            {
                return false;
            }

            // Several registry candidates are treated as no match and reported through progress,
            // so a later detector may still claim the files.
            if (validFiles.Count() > 1)
            {
                progress.ReportProgress("Найдено несколько файлов реестра. Импорт невозможен.");
                return false;
            }

            // The activity receives the parsed name rather than the path, together with every
            // input path, so it sees all selected files.
            var registryFileName = validFiles.First().Value;

            ImportActivities = new[] { new RegistryGroupImportActivity(
                registryFileName,
                _documentsPathes,                
                _searchService,
                _dalFacade,
                _uowService,                
                _eventAggregator,
                _activitiesSet,                
                _showConfirmFunc,
                _saveService,
                _schemaFacade,
                _reportingDataManageService,
                _reportingStatistic,
                _fileNameTransforms,
                _documentInfoFactory,
                _chooseCompanyFunc) };
            // Only the registry file is listed as grouped: the first input path whose lowercased
            // text ends with the lowercased string form of the parsed name; First throws if none
            // does.
            FilesToGroupImport = new[] { _documentsPathes.First(p => p.ToLower().EndsWith(registryFileName.ToString().ToLower())) };

            return true;
        }

        private bool CanImportBuh(IProgressReport progress)
        {
            // Exactly one file of type NO, subtype BUHOTCH is needed; zero or several make the
            // detector report no match without opening any file.
            var validFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                .Where(d => d.Value.IsNotNull())
                .Where(t => t.Value.TaxType == "NO" && t.Value.TaxSubtype == "BUHOTCH");

            if (validFiles.Count() != 1)
            {
                return false;
            }

            var path = validFiles.First().Key;
            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                var innParam = _searchService.GetParamValue(stream, TaxParamNames.KND);
                // Only a file whose form code (KND) is exactly this value is taken.
                if (innParam.IsNotNull() && ((string)innParam) == "0710099")
                {
                    var buhFileName = validFiles.First().Value;
                    // Attachments are read from the same stream after the form code; a missing
                    // attachment throws out of the run instead of making the detector return
                    // false.
                    var attachs = GetAttachFromBuh(Path.GetDirectoryName(path), stream);

                    ImportActivities = new[] { new BuhOtchGroupImportActivity(
                        buhFileName, 
                        path, 
                        attachs, 
                        _searchService, 
                        _dalFacade, 
                        _uowService, 
                        _eventAggregator, 
                        _activitiesSet, 
                        _showConfirmFunc, 
                        _saveService,
                        _schemaFacade,
                        _reportingDataManageService,
                        _reportingStatistic,
                        _fileNameTransforms,
                        _documentInfoFactory,
                        _contentTypeServicer,
                        _transformFactory,
                        _chooseCompanyFunc,
                        _fileService) };
                    // Only the main file is listed as grouped; the attachment files go to the
                    // activity but are not added to FilesToGroupImport.
                    FilesToGroupImport = new[] { path };

                    return true;
                }
            }

            return false;
        }

        private IDictionary<string, AttachmentType> GetAttachFromBuh(string buhDir, Stream content)
        {
            // Each of three optional elements may name one attachment through its own fixed
            // attribute, and only the first element matching each path is used. The kinds map to
            // the Note, AuditReport and AuditUnion attachment types in that order.
            const string xpathBuh = @"//Файл/Документ/Пояснения";
            const string xpathAudit = @"//Файл/Документ/АудитЗакл";
            const string xpathZam = @"//Файл/Документ/ЗаявСХПр";

            content.Position = 0;
            var result = new Dictionary<string, AttachmentType>();
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(content);

            var node = xmlDoc.SelectSingleNode(xpathBuh);
            if (node != null)
            {
                var name = node.Attributes["НаимФайлПЗ"].Value;
                if (name.IsNotNullEmpty())
                {
                    // Unlike the OBRNP and complaint readers, the attribute must give the exact
                    // file name, extension included; it is joined to the directory and the file
                    // must exist.
                    var fileName = GetAttachPath(buhDir, name);
                    if (File.Exists(fileName))
                    {
                        result.Add(fileName, AttachmentType.Note);
                    }
                    else
                    {
                        throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", name, name));
                    }
                }
            }

            node = xmlDoc.SelectSingleNode(xpathAudit);
            if (node != null)
            {
                var name = node.Attributes["НаимФайлАЗ"].Value;
                if (name.IsNotNullEmpty())
                {
                    var fileName = GetAttachPath(buhDir, name);
                    if (File.Exists(fileName))
                    {
                        result.Add(fileName, AttachmentType.AuditReport);
                    }
                    else
                    {
                        throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", name, name));
                    }
                }
            }

            node = xmlDoc.SelectSingleNode(xpathZam);
            if (node != null)
            {
                var name = node.Attributes["НаимФайлЗСХП"].Value;
                if (name.IsNotNullEmpty())
                {
                    var fileName = GetAttachPath(buhDir, name);
                    if (File.Exists(fileName))
                    {
                        result.Add(fileName, AttachmentType.AuditUnion);
                    }
                    else
                    {
                        throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", name, name));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same single-file pattern as the accounting detector: exactly one file of type NO,
        /// subtype SVOBNAL whose form code equals the fixed value, with attachments read by
        /// GetAttachFromSvobnal.
        /// </summary>
        private bool CanImportSvobnal(IProgressReport progress)
        {
            var validFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                .Where(d => d.Value.IsNotNull())
                .Where(t => t.Value.TaxType == "NO" && t.Value.TaxSubtype == "SVOBNAL");

            if (validFiles.Count() != 1)
            {
                return false;
            }

            var path = validFiles.First().Key;
            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                var innParam = _searchService.GetParamValue(stream, TaxParamNames.KND);
                if (innParam.IsNotNull() && ((string)innParam) == "1153006")
                {
                    var svobnalFileName = validFiles.First().Value;
                    var attachs = GetAttachFromSvobnal(Path.GetDirectoryName(path), stream);

                    ImportActivities = new[]
                    {
                        new TaxGroupImportActivity(
                            svobnalFileName,
                            path,
                            attachs,
                            _searchService,
                            _dalFacade,
                            _uowService,
                            _eventAggregator,
                            _activitiesSet,
                            _showConfirmFunc,
                            _saveService,
                            _schemaFacade,
                            _reportingDataManageService,
                            _reportingStatistic,
                            _fileNameTransforms,
                            _documentInfoFactory,
                            _contentTypeServicer,
                            _chooseCompanyFunc,
                            _fileService)
                    };
                    FilesToGroupImport = new[] { path };

                    return true;
                }
            }

            return false;
        }

        private IDictionary<string, AttachmentType> GetAttachFromSvobnal(string svobnalDir, Stream content)
        {
            // These paths are relative and are evaluated from the first Файл element; element and
            // attribute names are matched exactly as written.
            const string pathSvdRegTs = @"Документ/СвОбъектНал/СведТС/ТрСред";
            const string nodeSvdRegWithAttrName = "ДокРегТС";
            const string attrNameSvdReg = "НаимФайлДРТС";

            const string pathNedv_501 = @"Документ/СвОбъектНал/СведОН";
            const string pathNedv = @"Документ/СвОбъектНал/СведОН/ОбНедвИм";

            const string attrTypePriv = "ВидПравДок";

            const string nodePrivGosReg = "СвГосРегПрав";
            const string attrPrivGosReg = "НаимФайлГРП";

            const string nodePrivOwn = "СвПравСоб";
            const string attrPrivOwn = "НаимФайлСПС";

            const string nodePrivHeir = "СвПравНасл";
            const string attrPrivHeir = "НаимФайлСПН";

            const string nodePrivCsu = "АктМестСУ";
            const string attrPrivCsu = "НаимФайлАМСУ";

            const string nodePrivOther = "ПравДокИнВид";
            const string attrPrivOther = "НаимФайлПДИВ";

            content.Position = 0;
            var result = new Dictionary<string, AttachmentType>();
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(content);

            // The root is the first Файл element anywhere in the document, and all the searches
            // below start from it.
            var rootNode = xmlDoc.SelectSingleNode("//Файл");

            // Every ДокРегТС child of every ТрСред node may name one file through its НаимФайлДРТС
            // attribute; all such files are typed Note.
            var svdRegNodes = rootNode.SelectNodes(pathSvdRegTs).OfType<XmlNode>();
            foreach (var node in svdRegNodes)
            {
                var svdNodes = node.SelectNodes(nodeSvdRegWithAttrName).OfType<XmlNode>();
                foreach (var svdNode in svdNodes)
                {
                    AddAttach(svobnalDir, result, svdNode, attrNameSvdReg);
                }
            }

            // Указывает версию формата
            string verForm = rootNode.Attributes["ВерсФорм"]?.Value;

            // The format version decides where property nodes are found: "5.01" takes the СведОН
            // nodes themselves, any other non-empty version takes their ОбНедвИм children, and a
            // missing or empty version yields no property nodes, so no property attachments are
            // read.
            var nedvNodes = Enumerable.Empty<XmlNode>();

            if (verForm is "5.01")
            {
                nedvNodes = rootNode.SelectNodes(pathNedv_501).OfType<XmlNode>();
            }
            else if(verForm.IsNotNullEmpty())
            {
                nedvNodes = rootNode.SelectNodes(pathNedv).OfType<XmlNode>();
            }

            foreach (var node in nedvNodes)
            {
                // The ВидПравДок attribute selects one child element and its file-name attribute;
                // for instance the value 3 reads НаимФайлСПН from the first СвПравНасл child. Any
                // other value, or no attribute at all, adds nothing for that node.
                switch (node.Attributes[attrTypePriv]?.Value)
                {
                    case "1":
                        FindAttach(svobnalDir, result, node, nodePrivGosReg, attrPrivGosReg);
                        break;
                    case "2":
                        FindAttach(svobnalDir, result, node, nodePrivOwn, attrPrivOwn);
                        break;
                    case "3":
                        FindAttach(svobnalDir, result, node, nodePrivHeir, attrPrivHeir);
                        break;
                    case "4":
                        FindAttach(svobnalDir, result, node, nodePrivCsu, attrPrivCsu);
                        break;
                    case "5":
                        FindAttach(svobnalDir, result, node, nodePrivOther, attrPrivOther);
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Looks up the first child with the given name under the property node and reads its
        /// attachment only when that child exists; an absent child is not an error.
        /// </summary>
        private static void FindAttach(string svobnalDir, IDictionary<string, AttachmentType> attachs, 
            XmlNode nodeProperty, string attachNodeName, string attachAttrName)
        {
            var node = nodeProperty.SelectSingleNode(attachNodeName);
            if (node.IsNotNull())
            {
                AddAttach(svobnalDir, attachs, node, attachAttrName);
            }
        }

        /// <summary>
        /// Shared by the vehicle and property readers: a missing or empty attribute is skipped, a
        /// named file must exist at the path built from the directory, and every attachment here is
        /// typed Note. Adding the same file twice makes Dictionary.Add throw.
        /// </summary>
        private static void AddAttach(string svobnalDir, IDictionary<string, AttachmentType> attachs, XmlNode node, string attrName)
        {
            var attachName = node.Attributes[attrName]?.Value;
            if (attachName.IsNotNullEmpty())
            {
                var fileName = GetAttachPath(svobnalDir, attachName);
                if (File.Exists(fileName))
                {
                    attachs.Add(fileName, AttachmentType.Note);
                }
                else
                {
                    throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", attachName, attachName));
                }
            }
        }

        /// <summary>
        /// Checks that the name stays inside the directory: both are resolved to full paths, an
        /// empty directory meaning the current one, and the result must start with the directory
        /// plus a trailing separator, compared case-insensitively. For dir C:\in, a.pdf resolves to
        /// C:\in\a.pdf and passes, while ..\a.pdf resolves to C:\a.pdf and throws, as does a rooted
        /// name such as D:\a.pdf. The trailing separator stops C:\input\a.pdf from passing for
        /// C:\in.
        /// </summary>
        private static string GetAttachPath(string dir, string name)
        {
            var baseDir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "." : dir);
            var prefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(baseDir, name));
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception(string.Format("Недопустимое имя файла вложения {0}", name));
            }

            // The returned path is the unresolved combination, so it stays relative when the
            // directory is relative; callers use it for existence checks and as the attachment
            // key.
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Может ли быть запущен импорт документов Жалоба
        /// </summary>
        /// <param name="progress">Отчет о прогрессе выполнения</param>
        /// <returns>Признак возможности импорта</returns>
        private bool CanImportJaloba(IProgressReport progress)
        {
            var validFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                 .Where(d => d.Value.IsNotNull())
                .Where(t => t.Value.TaxType == "NP" && t.Value.TaxSubtype == "GALB");

            // One complaint file exactly, type NP and subtype GALB, whose form code (KND) is the
            // fixed value below.
            if (validFiles.Count() != 1)
            {
                return false;
            }

            var path = validFiles.First().Key;
            // From here on, files are opened through the file service rather than File.Open; the
            // stream is read for the form code and then rewound by the attachment reader.
            using (var stream = _fileService.OpenFile(path, false))
            {
                var innParam = _searchService.GetParamValue(stream, TaxParamNames.KND);
                if (innParam.IsNotNull() && ((string)innParam) == "1110121")
                {
                    var jalobaFilename = validFiles.First().Value;
                    var attachs = GetAttachFromJaloba(Path.GetDirectoryName(path), stream);

                    ImportActivities = new[] { new TaxGroupImportActivity(
                        jalobaFilename, 
                        path, 
                        attachs, 
                        _searchService, 
                        _dalFacade, 
                        _uowService, 
                        _eventAggregator, 
                        _activitiesSet, 
                        _showConfirmFunc, 
                        _saveService,
                        _schemaFacade,
                        _reportingDataManageService,
                        _reportingStatistic,
                        _fileNameTransforms,
                        _documentInfoFactory,
                        _contentTypeServicer,
                        _chooseCompanyFunc,
                        _fileService) };
                    FilesToGroupImport = new[] { path };

                    return true;
                }
            }

            return false;
        }

        private IDictionary<string, AttachmentType> GetAttachFromJaloba(string jalobaDir, Stream content)
        {
            // Each Прилож element names an attachment in its ИмяФайлПрил attribute, which is
            // resolved like the OBRNP attachments: the name with any extension must match exactly
            // one file in the directory, and each match is typed Nonformal.
            const string xpath = @"//Файл/Документ/Жалоба/СодЖалоб/Прилож";

            content.Position = 0;
            var result = new Dictionary<string, AttachmentType>();
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(content);
            var nodeList = xmlDoc.SelectNodes(xpath);
            foreach (var node in nodeList.OfType<XmlNode>())
            {
                var name = node.Attributes["ИмяФайлПрил"].Value;

                if (name.IsNotNullEmpty())
                {
                    // Kept only for its directory check; the returned path is not used.
                    GetAttachPath(jalobaDir, name);
                    var files = Directory.GetFiles(jalobaDir, string.Format("{0}.*", name));
                    if (files.Count() == 1)
                    {
                        var fileName = Path.Combine(jalobaDir, files.First());
                        result.Add(fileName, AttachmentType.Nonformal);
                    }
                    else
                    {
                        if (files.Count() > 1)
                        {
                            throw new Exception(string.Format("Найдено несколько файлов с именем {0}", name));
                        }

                        throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", name, name));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Single-file detector for type NO, subtype SOGLTRVX, which requires the fixed form code
        /// and builds a SoobChen activity rather than the generic one.
        /// </summary>
        private bool CanImportSoobChen(IProgressReport progress)
        {
            var validFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                 .Where(d => d.Value.IsNotNull())
                .Where(t => t.Value.TaxType == "NO" && t.Value.TaxSubtype == "SOGLTRVX");

            if (validFiles.Count() != 1)
            {
                return false;
            }

            var path = validFiles.First().Key;
            using (var stream = _fileService.OpenFile(path, false))
            {
                var innParam = _searchService.GetParamValue(stream, TaxParamNames.KND);
                if (innParam.IsNotNull() && ((string)innParam) == "1184013")
                {
                    var fileName = validFiles.First().Value;
                    var attachs = GetAttachFromSoobChen(Path.GetDirectoryName(path), stream);

                    ImportActivities = new[] { new SoobChen(
                        fileName, 
                        path, 
                        attachs, 
                        _searchService, 
                        _dalFacade, 
                        _uowService, 
                        _eventAggregator, 
                        _activitiesSet, 
                        _showConfirmFunc, 
                        _saveService,
                        _schemaFacade,
                        _reportingDataManageService,
                        _reportingStatistic,
                        _fileNameTransforms,
                        _documentInfoFactory,
                        _contentTypeServicer,
                        _chooseCompanyFunc,
                        _fileService) };
                    FilesToGroupImport = new[] { path };

                    return true;
                }
            }

            return false;
        }

        private IDictionary<string, AttachmentType> GetAttachFromSoobChen(string accountingPolicyDir, Stream content)
        {
            // Every ИмяФайл child of every НапрДок element names one attachment by its exact file
            // name; each is typed Monitoring, and a missing file throws.
            const string xpath = @"//Файл/Документ/СведСогл/НапрДок";
            const string nodeAttach = @"ИмяФайл";

            content.Position = 0;
            var result = new Dictionary<string, AttachmentType>();
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(content);
            var nodeList = xmlDoc.SelectNodes(xpath);

            foreach (var node in nodeList.OfType<XmlNode>())
            {
                var nodeList_2 = node.SelectNodes(nodeAttach);
                foreach (var node_2 in nodeList_2.OfType<XmlNode>())
                {
                    var nameAttrNode = node_2.InnerText;

                    if (nameAttrNode.IsNotNullEmpty())
                    {
                        var fileName = GetAttachPath(accountingPolicyDir, nameAttrNode);
                        if (File.Exists(fileName))
                        {
                            result.Add(fileName, AttachmentType.Monitoring);

                        }
                        else
                        {
                            throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", nameAttrNode, nameAttrNode));
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Может ли быть запущен импорт документов мониторинга
        /// </summary>
        /// <param name="progress">Отчет о прогрессе выполнения</param>
        /// <returns>Признак возможности импорта</returns>
        private bool CanImportMonitoring(IProgressReport progress)
        {
            // Picks the input whose type and subtype, joined by an underscore, appear in
            // MonitoringFilePrefx; two matches, even of different kinds, mean no match.
            var validFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                 .Where(d => d.Value.IsNotNull())
                .Where(t => MonitoringFilePrefx.Contains(string.Format("{0}_{1}", t.Value.TaxType, t.Value.TaxSubtype)));

            if (validFiles.Count() != 1)
            {
                return false;
            }

            var path = validFiles.First().Key;
            // No form code is checked here: one matching name is enough, so this detector returns
            // true unless reading the attachments throws.
            using (var stream = _fileService.OpenFile(path, false))
            {
                var monitoringFileName = validFiles.First().Value;
                var attchs = GetAttachFromMonitoring(Path.GetDirectoryName(path), stream);

                ImportActivities = new[] { new MonitoringGroupImportActivity(
                    monitoringFileName, 
                    path, 
                    attchs, 
                    _searchService, 
                    _dalFacade, 
                    _uowService, 
                    _eventAggregator, 
                    _activitiesSet, 
                    _showConfirmFunc,
                    _saveService,
                    _schemaFacade,
                    _reportingDataManageService,
                    _reportingStatistic,
                    _fileNameTransforms,
                    _documentInfoFactory,
                    _contentTypeServicer,
                    _chooseCompanyFunc,
                    _fileService) };
                FilesToGroupImport = new[] { path };

                return true;
            }
        }

        private IDictionary<string, AttachmentType> GetAttachFromMonitoring(string monitoringDir, Stream content)
        {
            // Where attachment names live is taken from the first path the search service reports
            // for the monitoring attachment parameter; with no path, the document has no
            // attachments.
            var pathToAttachs = _searchService.GetParamPathes(content, TaxParamNames.MonitoringAttachName).FirstOrDefault();
            if (pathToAttachs == null)
            {
                return new Dictionary<string, AttachmentType>();
            }

            // The path must contain a slash; it is split at the last one into a parent XPath and a
            // child element name, so for A/B/C the parent nodes are A/B and the names are read
            // from their C children.
            var lastNodeName = pathToAttachs.Substring(pathToAttachs.LastIndexOf('/') + 1);
            var xpath = pathToAttachs.Substring(0, pathToAttachs.LastIndexOf('/'));

            // Rewound because the search service was handed the stream first; each non-empty name
            // must exist as an exact file in the directory, and all are typed Monitoring.
            content.Position = 0;
            var result = new Dictionary<string, AttachmentType>();
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(content);
            var nodeList = xmlDoc.SelectNodes(xpath);

            foreach (var node in nodeList.OfType<XmlNode>())
            {
                var nodeList_2 = node.SelectNodes(lastNodeName);
                foreach (var node_2 in nodeList_2.OfType<XmlNode>())
                {
                    var nameAttrNode = node_2.InnerText;

                    if (nameAttrNode.IsNotNullEmpty())
                    {
                        var fileName = GetAttachPath(monitoringDir, nameAttrNode);
                        if (File.Exists(fileName))
                        {
                            result.Add(fileName, AttachmentType.Monitoring);
                        }
                        else
                        {
                            throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", nameAttrNode, nameAttrNode));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Exactly one file of type ON, subtype ZAPMMNO is needed and no form code is checked; the
        /// parsed name is passed to its activity.
        /// </summary>
        private bool CanImportMotivOpinion(IProgressReport progress)
        {
            var validFiles = _documentsPathes
                .Select(d => new KeyValuePair<string, XmlTaxFileName>(d, XmlTaxFileName.TryParse(Path.GetFileName(d))))
                 .Where(d => d.Value.IsNotNull())
                .Where(t => t.Value.TaxType == "ON" && t.Value.TaxSubtype == "ZAPMMNO");

            if (validFiles.Count() != 1)
            {
                return false;
            }

            var path = validFiles.First().Key;
            using (var stream = _fileService.OpenFile(path, false))
            {
                var motivOpinionFingerprint = validFiles.First().Value;
                var attachs = GetAttachmentsFromMotivOpinion(Path.GetDirectoryName(path), stream);

                ImportActivities = new[] { new MotivOpinionGroupImportActivity(
                    motivOpinionFingerprint, 
                    path, 
                    attachs, 
                    _searchService, 
                    _dalFacade, 
                    _uowService, 
                    _eventAggregator, 
                    _activitiesSet, 
                    _showConfirmFunc, 
                    _saveService,
                    _schemaFacade,
                    _reportingDataManageService,
                    _reportingStatistic,
                    _fileNameTransforms,
                    _documentInfoFactory,
                    _contentTypeServicer,
                    _chooseCompanyFunc,
                    _fileService) };
                FilesToGroupImport = new[] { path };

                return true;
            }
        }
        private IDictionary<string, AttachmentType> GetAttachmentsFromMotivOpinion(string dir, Stream content)
        {
            // Two attachment kinds are looked up, each by the first path the search service
            // reports for its parameter; a kind whose path is null or empty is skipped.
            var prefixAttachs = new Dictionary<AttachmentType, string>();
            prefixAttachs.Add(AttachmentType.Monitoring, _searchService.GetParamPathes(content, TaxParamNames.MonitoringAttachName).FirstOrDefault());
            prefixAttachs.Add(AttachmentType.Exonerement, _searchService.GetParamPathes(content, TaxParamNames.ExonerementAttachName).FirstOrDefault());

            var result = new Dictionary<string, AttachmentType>();
            foreach (var pref in prefixAttachs)
            {
                if (pref.Value.IsNotNullEmpty())
                {
                    var lastNodeName = pref.Value.Substring(pref.Value.LastIndexOf('/') + 1);
                    var xpath = pref.Value.Substring(0, pref.Value.LastIndexOf('/'));

                    // The document is reloaded from the start for each kind, and names are split
                    // and resolved as in GetAttachFromMonitoring, each tagged with that kind's
                    // attachment type. Because keys are file paths, a file named under both kinds
                    // makes Dictionary.Add throw.
                    content.Position = 0;
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(content);
                    var nodeList = xmlDoc.SelectNodes(xpath);

                    foreach (var node in nodeList.OfType<XmlNode>())
                    {
                        var nodeList_2 = node.SelectNodes(lastNodeName);
                        foreach (var node_2 in nodeList_2.OfType<XmlNode>())
                        {
                            var nameAttrNode = node_2.InnerText;

                            if (nameAttrNode.IsNotNullEmpty())
                            {
                                var fileName = GetAttachPath(dir, nameAttrNode);
                                if (File.Exists(fileName))
                                {
                                    result.Add(fileName, pref.Key);
                                }
                                else
                                {
                                    throw new Exception(string.Format("В импортируемом файле присутствует вложение с именем {0}, но файл {1} не найден", nameAttrNode, nameAttrNode));
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
