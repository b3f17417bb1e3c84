using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.IO;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Активность, выполняющая работу по созданию и сохранению в БД декларации с вложениями,
    /// переданных из контейнера по ТКС
    /// </summary>
    public class TaxGroupImportActivity : BaseGroupImportActivity
    {
        /// <summary>
        /// имя файла декларации
        /// </summary>
        protected readonly ITaxName _fileName;

        /// <summary>
        /// путь к файлу декларации
        /// </summary>
        protected readonly string _filePath;

        /// <summary>
        /// вложения
        /// </summary>
        protected readonly IDictionary<string, AttachmentType> _attachments;

        /// <summary>
        /// сервис параметров
        /// </summary>
        protected readonly ISearchParamEngineService _searchParamService;

        /// <summary>
        /// сервис для сохранения документов
        /// </summary>
        protected readonly IDocumentSaveService _saveService;

        /// <summary>
        /// фасад для форм
        /// </summary>
        protected readonly IFormSchemasFacade _schemaFacade;

        /// <summary>
        /// менеджер источников данных для отчетности
        /// </summary>
        protected readonly IReportingDataManageService _reportingDataManageService;

        /// <summary>
        /// репозиторий статистики отчетов
        /// </summary>
        protected readonly ITaxReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// сервис для получения contentType
        /// </summary>
        protected readonly IContentTypeService _contentTypeService;

        /// <summary>
        /// Сервис по работе с файлами
        /// </summary>
        protected readonly IFileService _fileService;

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="fileName">имя файла декларации</param>
        /// <param name="filePath">путь к файлу декларации</param>
        /// <param name="attachments">вложения</param>
        /// <param name="searchParamService">сервис параметров</param>
        /// <param name="dalFacade">фасад доменного уровня</param>
        /// <param name="uowService">сервис для работы с unitOfWork</param>
        /// <param name="eventAggregator">агрегатор событий</param>
        /// <param name="activitiesSet">набор активностей</param>
        /// <param name="showConfirmFunc">метод для запроса подтверждения</param>
        /// <param name="saveService">сервис для сохранения документов</param>
        /// <param name="schemaFacade">фасад для форм</param>
        /// <param name="reportingDataManageService">менеджер источников данных для отчетности</param>
        /// <param name="reportingStatistic">репозиторий статистики отчетов</param>
        /// <param name="fileNameTransforms">фабрика для получения трансформаций имен файлов</param>
        /// <param name="documentInfoFactory">фабрика для получения информации о документе из файла</param>
        /// <param name="contentTypeService">сервис для получения contentType</param>
        /// <param name="chooseCompanyFunc">метод для выбора компании</param>
        /// <param name="fileService">Сервис по работе с файлами</param>
        public TaxGroupImportActivity(ITaxName fileName, string filePath, IDictionary<string, AttachmentType> attachments,
            ISearchParamEngineService searchParamService, ITaxDalFacade dalFacade, ITaxUoWService uowService,
            IEventAggregator eventAggregator, ITaxActivitiesSet activitiesSet, Func<string, bool> showConfirmFunc,
            IDocumentSaveService saveService, IFormSchemasFacade schemaFacade, IReportingDataManageService reportingDataManageService,
            ITaxReportingStatisticRepository reportingStatistic, IFileNameTransformsFactory fileNameTransforms, IDocumentInfoFactory documentInfoFactory,
            IContentTypeService contentTypeService, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc, IFileService fileService)
            : base(dalFacade, uowService, eventAggregator, activitiesSet, showConfirmFunc, fileNameTransforms, documentInfoFactory, chooseCompanyFunc)
        {
            // These fields back the whole run. They are captured in the constructor because
            // InnerRun takes only the progress report.
            this._fileName = fileName;
            this._filePath = filePath;
            this._attachments = attachments;
            this._searchParamService = searchParamService;
            this._saveService = saveService;
            this._schemaFacade = schemaFacade;
            this._reportingDataManageService = reportingDataManageService;
            this._reportingStatistic = reportingStatistic;
            this._contentTypeService = contentTypeService;
            this._fileService = fileService;
        }
        /// <summary>
        /// Создает и доавляет к документу декларацию
        /// </summary>
        /// <param name="document">документ</param>
        /// <param name="documentFileStream">поток из которого читается информация для добалвния в декларацию</param>
        protected void CreateTax(IDocument document, Stream documentFileStream)
        {
            // The stream has just been copied to the document and sits at its end, so it is
            // rewound before the values are read.
            documentFileStream.Position = 0;
            string name = _documentInfoFactory.GetName(document);
            var taxBuilder = document.CreateTax().Name(name);

            int year;
            // A missing or non-numeric year leaves the builder's year unset instead of failing the
            // import. Correction number below is handled the same way.
            if (int.TryParse((string)_searchParamService.GetParamValue(documentFileStream, TaxParamNames.GeneralTaxDataTaxYear), out year))
            {
                taxBuilder.Year(year);
            }
            int correctionNumber;
            if (
                int.TryParse((string)_searchParamService.GetParamValue(documentFileStream, TaxParamNames.GeneralTaxDataCorrectionNumber),
                    out correctionNumber))
            {
                taxBuilder.CorrectionNumber(correctionNumber);
            }
            // The period code is passed as read, even when it is null.
            var taxPeriod = (string)_searchParamService.GetParamValue(documentFileStream, TaxParamNames.Order693PeriodCode);
            taxBuilder.Order693PeriodCode(taxPeriod);
            taxBuilder.Build();
        }


        /// <summary>
        /// Заполнить контент документа
        /// </summary>
        /// <param name="content">входящий контент (из файла)</param>
        /// <param name="document">документ</param>
        /// <param name="progress">инструмент для репортинга прогресса</param>
        protected virtual void FillDocumentContent(Stream content, IDocument document, IProgressReport progress)
        {
            // Progress is reported for each copied block. IsHalted is checked during the copy so a
            // halt can stop a long file partway through.
            content.StreamCopyTo(document.Content, progressReportCallback: (p => { progress.ReportProgress(p); }),
                isHalted: () => IsHalted);
        }

        /// <summary>
        /// Добавляет вложения к документу
        /// </summary>
        /// <param name="document">документ</param>
        /// <param name="attachments">путь к вложениям с типом</param>
        protected virtual void AddAttachmentsToDocument(IDocument document, IDictionary<string, AttachmentType> attachments)
        {
            foreach (var attachmentFileName in attachments)
            {
                // Each attachment file is opened read-only and closed after its copy. A missing
                // path throws FileNotFoundException and stops the import.
                using (var attachmentFile = new FileStream(attachmentFileName.Key, FileMode.Open, FileAccess.Read))
                {
                    AddAttachmentToDocument(document, attachmentFile, attachmentFileName.Key, attachmentFileName.Value);
                }
            }
        }

        /// <summary>
        /// Создает и сохраняет документ
        /// </summary>
        /// <param name="importParams">параметры документа</param>
        /// <param name="progress">инструмент для репортинга прогресса</param>
        /// <param name="connection">визитка документа</param>
        /// <returns></returns>
        private IDocument CreateAndSaveDocument(DocumentCreationInfo importParams, IProgressReport progress, out IConnection connection)
        {
            IConnection targetConnection;
            ITaxRoute targetRoute;
            // The company and route are resolved before the read-write scope opens, and the
            // document is bound to that route.
            GetConnectionAndRoute(importParams.CompanyInn, importParams.CompanyKpp, _fileName, out targetConnection, out targetRoute);
            IDocument document;
            // Creating the document, its reporting data, the save and the statistics counter all
            // run inside one read-write scope.
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                // CreateDocument returns null when the import is halted mid-copy. Then nothing
                // further is done and null is returned.
                document = CreateDocument(progress,
                    importParams.FilePath, importParams.Knd, importParams.Version,
                    targetRoute, targetConnection);
                if (document == null)
                {
                    connection = targetConnection;
                    return null;
                }

                var reportingDataInfos = _reportingDataManageService.GetReportingDataInfos(document);
                // Existing reporting data is cleared first, so the data derived from this content
                // is not added a second time.
                document.ClearReportingDatas();
                foreach (var reportingDataInfo in reportingDataInfos)
                {
                    document.AddReportingData(reportingDataInfo.SourceID,
                        reportingDataInfo.Value,
                        reportingDataInfo.GroupIdentifier);
                }

                var docSaveParams = new ParamsCatalog<DocumentSaveParams>();
                // The name is built lazily through a delegate, so the save manager gets the same
                // transformed name that CreateDocument already set.
                docSaveParams.AddParameter(DocumentSaveParams.NameGenerator,
                    new Func<string>(() => _fileNameTransforms.GetTransformXmlFileName(_fileName.ToString(), targetConnection, targetRoute).ToString()));
                docSaveParams.AddParameter(DocumentSaveParams.DocumentFormInfo, _schemaFacade.GetFormInfo(document.Knd, document.Version));
                _saveService.GetSaveManagerFor(document.Name, document.Knd, document.Version)
                    .Configure(docSaveParams)
                    .SaveDocument(document, d => { });

                // The input counter is raised only after SaveDocument returns. If the save throws,
                // nothing is counted.
                _reportingStatistic.IncrementCounter(targetConnection.Company, targetRoute, CounterType.Input);
                connection = targetConnection;
                return document;
            }
        }

        /// <summary>
        /// Создает документ
        /// </summary>
        /// <param name="progress">инструмент для репортинга прогресса</param>
        /// <param name="accPolicyFilePath">абсолютный путь к декларации</param>
        /// <param name="knd">Код представления документа</param>
        /// <param name="version">Версия формата</param>
        /// <param name="targetRoute">маршрут декларации</param>
        /// <param name="targetConnection">визитка декларации</param>
        private IDocument CreateDocument(IProgressReport progress, string accPolicyFilePath, string knd, string version,
            ITaxRoute targetRoute, IConnection targetConnection)
        {
            var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                                     .CreationDate(DateTime.Now)
                                     .Knd(knd)
                                     .Version(version.ToDecimal())
                                     .WithDocumentContentType(DocumentContentType.Tax)
                                     .ForRoute(targetRoute)
                                     .Done();
            document.Order693ContentType = ContentType.Xml;
            // Name and OriginalName are both set to the transformed file name, not to the name of
            // the incoming file.
            document.Name = document.OriginalName = _fileNameTransforms.GetTransformXmlFileName(_fileName.ToString(), targetConnection, targetRoute).ToString();
            // TaxCode must be numeric, otherwise int.Parse throws.
            document.TaxDepartmentCode = int.Parse(targetRoute.TaxCode);
            // 0 stands for no relay office when the connection has no one-window tax code. A
            // non-empty code must be numeric.
            document.RelayTaxDepartmentCode = !string.IsNullOrEmpty(targetConnection.OneWindowTaxCode)
                ? int.Parse(targetConnection.OneWindowTaxCode)
                : 0;
            // The content is cleared before filling, so a reused document does not keep its old
            // bytes ahead of the new ones.
            document.ClearContent();
            using (var s = _fileService.OpenFile(accPolicyFilePath, false))
            {
                FillDocumentContent(s, document, progress);
                if (IsHalted)
                    return null;
                // The return metadata is read from the same still-open stream. CreateTax rewinds
                // it first.
                CreateTax(document, s);
            }
            // Attachments are added after the main content and only when there are any. The
            // derived class relies on document.Content already being filled.
            if (_attachments.Count > 0)
            {
                AddAttachmentsToDocument(document, _attachments);
            }
            return document;
        }

        /// <summary>
        /// заполняет информацию для создания документа
        /// </summary>
        /// <returns>информация для создания документа</returns>
        private DocumentCreationInfo FillImportParams()
        {
            // The relay code is padded to four digits, so 77 gives "0077". The other fields start
            // empty so they are never null before parsing.
            var result = new DocumentCreationInfo
            {
                RelayTaxCode = _fileName.RelayTaxCode.ToString("0000"),
                FilePath = _filePath,
                CompanyInn = string.Empty,
                CompanyKpp = string.Empty,
                Knd = string.Empty,
                Version = string.Empty
            };
            using (var s = _fileService.OpenFile(result.FilePath, false))
            {
                // The "as string" casts give null when a value is absent. The INN check below
                // works with that through IsNullEmpty.
                result.CompanyInn = _searchParamService.GetParamValue(s, TaxParamNames.TitleInnfl) as string;
                result.CompanyKpp = _searchParamService.GetParamValue(s, TaxParamNames.TitleKpp) as string;
                result.Knd = _searchParamService.GetParamValue(s, TaxParamNames.GeneralKND) as string;
                result.Version = _searchParamService.GetParamValue(s, TaxParamNames.GeneralVersion) as string;
            }
            return result;
        }

        /// <summary>
        /// Добавляет вложение к документу
        /// </summary>
        /// <param name="document">документ</param>
        /// <param name="attachmentContent">контент вложения</param>
        /// <param name="fileName">имя файла вложения</param>
        /// <param name="type">тип вложения</param>
        private void AddAttachmentToDocument(IDocument document, Stream attachmentContent, string fileName, AttachmentType type)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            var attachment = document.AddAttachments(name, type);
            attachment.OriginalName = Path.GetFileName(fileName);
            attachment.ContentType = _contentTypeService.ContentTypeByExtension(Path.GetExtension(fileName));
            attachmentContent.Position = 0;
            attachmentContent.StreamCopyTo(attachment.Content);
        }

        /// <summary>
        /// основной метод активности
        /// </summary>
        /// <param name="progress">инструмент для репортинга прогресса</param>
        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(Text.GroupImport_Parsing);
            var importParams = FillImportParams();
            if (IsHalted)
                return;

            // A 12-digit INN needs no KPP. Any other INN length, for example 10 digits, must come
            // with a KPP or the import stops with an error.
            if (importParams.CompanyInn.IsNullEmpty())
                throw new Exception(Text.ErrImportDeclarationNotInn);
            if (importParams.CompanyInn.Length != 12 && importParams.CompanyKpp.IsNullEmpty())
                throw new Exception(Text.ErrImportDeclarationNotKpp);
            IConnection connection;
            IDocument document = CreateAndSaveDocument(importParams, progress, out connection);
            if (document == null)
                return;
            // The document is reloaded in a new scope after the read-write scope has closed. This
            // happens before the success event is published, so subscribers see the stored state.
            using (_uowService.GetScope())
            {
                _dalFacade.Repositories.DocumentRepository.Refresh(document);
            }
            PublishSuccessImportEvent(document, connection, progress);
        }

        /// <summary>
        /// Хранит информацию для создания документа
        /// </summary>
        private struct DocumentCreationInfo
        {
            public string FilePath;
            public string CompanyInn;
            public string CompanyKpp;
            public string Knd;
            public string Version;
            public string RelayTaxCode;
        }
    }
}
