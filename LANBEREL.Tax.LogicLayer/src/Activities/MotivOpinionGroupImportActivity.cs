/*
 * Attaches supporting files to an imported tax document by finding where the document's own XML
 * lists them, and replaces the base class's step that attaches every file. The inherited
 * CreateDocument calls the override only after it has copied the declaration into document.Content
 * and only when the inherited _attachments map is not empty. The override reads that content for
 * two parameter paths, loads the content as XML, and visits each matching parent node. A file from
 * _attachments is attached under a node only when one of that node's child tags names it. Every
 * attachment made under one parent node shares the group id created for that node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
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
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Активность, выполняющая работу по созданию и сохранению в БД деклараций обоснования выбора ОСНО или ЕСХН с вложениями,
    /// переданных из архива по ТКС
    /// </summary>
    public sealed class MotivOpinionGroupImportActivity : TaxGroupImportActivity
    {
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
        public MotivOpinionGroupImportActivity(ITaxName fileName, string filePath, IDictionary<string, AttachmentType> attachments,
            ISearchParamEngineService searchParamService, ITaxDalFacade dalFacade, ITaxUoWService uowService,
            IEventAggregator eventAggregator, ITaxActivitiesSet activitiesSet, Func<string, bool> showConfirmFunc,
            IDocumentSaveService saveService, IFormSchemasFacade schemaFacade, IReportingDataManageService reportingDataManageService,
            ITaxReportingStatisticRepository reportingStatistic, IFileNameTransformsFactory fileNameTransforms,
            IDocumentInfoFactory documentInfoFactory, IContentTypeService contentTypeService,
            Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc, IFileService fileService)
            : base(
                fileName, filePath, attachments, searchParamService, dalFacade, uowService, eventAggregator, activitiesSet,
                showConfirmFunc,
                saveService, schemaFacade, reportingDataManageService, reportingStatistic, fileNameTransforms, documentInfoFactory,
                contentTypeService, chooseCompanyFunc, fileService)
        {
        }

        /// <summary>
        /// Добавляет вложения к документу
        /// </summary>
        /// <param name="document">документ</param>
        /// <param name="attachments">путь к вложениям с типом</param>
        protected override void AddAttachmentsToDocument(IDocument document, IDictionary<string, AttachmentType> attachments)
        {
            // Holds at most two XPaths, one per parameter, taking the first path each lookup
            // returns.
            var attachmentXPathnames = new List<string>();
            attachmentXPathnames.Add(
                _searchParamService.GetParamPathes(document.Content, TaxParamNames.MotivViborOSNO_AppliedFiles).FirstOrDefault());
            attachmentXPathnames.Add(
                _searchParamService.GetParamPathes(document.Content, TaxParamNames.MotivViborESHN_AppliedFiles).FirstOrDefault());

            foreach (var attachmentXPathname in attachmentXPathnames)
            {
                // An empty lookup leaves null from FirstOrDefault here, so that parameter is
                // skipped.
                if (attachmentXPathname.IsNotNullEmpty())
                {
                    // Splits the path at its last '/': for "A/B/C" the tag name is "C" and the
                    // parent path is "A/B".
                    var attachmentName = attachmentXPathname.Substring(attachmentXPathname.LastIndexOf('/') + 1);
                    var pathToAtachments = attachmentXPathname.Substring(0, attachmentXPathname.LastIndexOf('/'));
                    var stream = document.Content;
                    // Rewinds first, because the content was already read while the document was
                    // filled and XmlDocument.Load reads from the current position.
                    stream.Position = 0;
                    var xmlDocument = new XmlDocument();
                    xmlDocument.Load(stream);


                    // Each node matching the parent path is handled on its own, so a form listing
                    // several documents gives several groups.
                    foreach (var parent in xmlDocument.SelectNodes(pathToAtachments).OfType<XmlNode>())
                    {
                        var groupId = Guid.NewGuid();
                        // Iterates the inherited _attachments field, not the attachments
                        // parameter, and tries every file against every parent node.
                        foreach (var attachmentFileName in _attachments)
                        {
                            // Each file is opened read-only once per parent node and is closed
                            // before the next file is tried.
                            using (
                                var attachmentFile = new FileStream(attachmentFileName.Key, FileMode.Open, FileAccess.Read))
                            {
                                AddAttachmentToDocument(document, attachmentFile, attachmentFileName.Key, attachmentFileName.Value,
                                    groupId, parent, attachmentName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the file once for each child tag of node named tagName whose text equals the
        /// file's bare name, and does nothing when no tag matches.
        /// </summary>
        private void AddAttachmentToDocument(IDocument document, Stream attachmentContent, string fileName, AttachmentType type,
            Guid groupId, XmlNode node, string tagName)
        {

            var cleanFileName = Path.GetFileName(fileName);

            // Duplicate tags that hold the same file name each add their own attachment.
            foreach (var item in node.SelectNodes(tagName).OfType<XmlNode>())
            {
                // The comparison is exact and case-sensitive, so "Scan.pdf" does not match
                // "scan.pdf".
                if (item.InnerText == cleanFileName)
                {
                    // Unlike the base class, the attachment keeps the extension in its name.
                    var attachment = document.AddAttachments(cleanFileName, type);
                    attachment.OriginalName = Path.GetFileName(fileName);
                    attachment.ContentType = _contentTypeService.ContentTypeByExtension(Path.GetExtension(fileName));
                    // The parent node must carry the КНДДок and НаимДок attributes, because the
                    // Attributes indexer returns null when one is missing.
                    attachment.Knd = node.Attributes["КНДДок"].Value;
                    // Group id, document name and KND code are stored together so attachments from
                    // one parent node can be found as one group.
                    attachment.CommonAttachData = new Dictionary<AttachmentParam, object>()
                    {
                        { AttachmentParam.GroupId, groupId },
                        {AttachmentParam.DocName, node.Attributes["НаимДок"].Value},
                        {AttachmentParam.KNDCode,attachment.Knd}
                    };
                    // Rewinds before every copy, since the same stream is copied again when
                    // several tags match.
                    attachmentContent.Position = 0;
                    attachmentContent.StreamCopyTo(attachment.Content);
                }
            }

        }
    }
}
