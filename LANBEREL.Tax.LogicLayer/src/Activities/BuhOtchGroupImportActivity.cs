using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.IO;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Активность импорта секционного документа бух.отчётности.
    /// </summary>
    public sealed class BuhOtchGroupImportActivity : TaxGroupImportActivity
    {
        private readonly IDocumentTransformFactory _transformFactory;

        /// <summary>
        /// Стандартный конструктор.
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <param name="filePath">Полный путь к файлу</param>
        /// <param name="attachments">Отображение имён приложений к типам их вложений.</param>
        /// <param name="searchParamService">Сервис поиска параметров</param>
        /// <param name="dalFacade">Фасад слоя доступа к данным</param>
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="activitiesSet">Сет активностей налоговых функций</param>
        /// <param name="showConfirmFunc">Функция подтверждения через окно</param>
        /// <param name="saveService">Сервис сохранения документов</param>
        /// <param name="schemaFacade">Фасад схем форм</param>
        /// <param name="reportingDataManageService">Сервис по извлечению реквизитов из содержимого документа</param>
        /// <param name="reportingStatistic">Репозиторий счётчиков статистической отчётности</param>
        /// <param name="fileNameTransforms">Сервис пробразований имён файлов</param>
        /// <param name="documentInfoFactory">Фабрика сервисов сведений о документе</param>
        /// <param name="contentTypeService">Сервис работы с сервисом работы с типами контента документа 693</param>
        /// <param name="transformFactory">Фабрика сервисов преобразования контента.</param>
        public BuhOtchGroupImportActivity(ITaxName fileName, string filePath, IDictionary<string, LANBEREL.Tax.DAL.Enums.AttachmentType> attachments,
                                        ISearchParamEngineService searchParamService, ITaxDalFacade dalFacade, ITaxUoWService uowService,
                                        IEventAggregator eventAggregator, ITaxActivitiesSet activitiesSet, Func<String, Boolean> showConfirmFunc,
                                        IDocumentSaveService saveService, IFormSchemasFacade schemaFacade, IReportingDataManageService reportingDataManageService,
                                        ITaxReportingStatisticRepository reportingStatistic, IFileNameTransformsFactory fileNameTransforms,
                                        IDocumentInfoFactory documentInfoFactory, IContentTypeService contentTypeService, IDocumentTransformFactory transformFactory,
                                        Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc, IFileService fileService)
            : base(fileName, filePath, attachments, searchParamService, dalFacade, uowService, eventAggregator, activitiesSet, showConfirmFunc, 
                   saveService, schemaFacade, reportingDataManageService, reportingStatistic, 
                   fileNameTransforms, documentInfoFactory, contentTypeService, chooseCompanyFunc, fileService)
        {
            _transformFactory = transformFactory;
        }

        /// <summary>
        /// Заполняет содержимое документа данными, загружаемыми из файла, с подстановкой даты загрузки.
        /// </summary>
        protected override void FillDocumentContent(Stream content, IDocument document, IProgressReport progress)
        {
            // Unlike the VAT import, only the upload date is inserted here, and the file-name
            // parameter is left as it is in the file. The whole content stream is read into
            // memory, and the document content is rewound so later readers start at the beginning.
            var docContent = _transformFactory.GetParamInXmlTransform(DateTime.Today.ToString("dd.MM.yyyy"), TaxParamNames.UploadDate).Transform(content.ReadAllBytes());
            document.Content.WriteData(docContent);
            document.Content.Position = 0;
        }
    }
}
