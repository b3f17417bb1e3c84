/*
 * Imports a monitoring group document and attaches its accompanying files by matching them against
 * file names listed inside the document's own XML. Construction is passed straight to
 * TaxGroupImportActivity, and only attachment handling is overridden. The AnnexName parameter path
 * is split into a group-node XPath and a file-name tag, and each group node gets a fresh group id.
 * Each attachment file is opened and offered to every node, and an exact name match creates a
 * document attachment carrying that group id and the node's НаимДок attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Utility;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using System.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.IO;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class MonitoringGroupImportActivity : TaxGroupImportActivity
    {
        #region ctor

        public MonitoringGroupImportActivity(ITaxName fileName, string filePath, IDictionary<string, AttachmentType> attachments,
            ISearchParamEngineService searchParamService, ITaxDalFacade dalFacade, ITaxUoWService uowService,
            IEventAggregator eventAggregator, ITaxActivitiesSet activitiesSet, Func<string, bool> showConfirmFunc, IDocumentSaveService saveService,
            IFormSchemasFacade schemaFacade, IReportingDataManageService reportingDataManageService, ITaxReportingStatisticRepository reportingStatistic, IFileNameTransformsFactory fileNameTransforms,
            IDocumentInfoFactory documentInfoFactory, IContentTypeService contentTypeService, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc, IFileService fileService)
            : base(fileName, filePath, attachments, searchParamService, dalFacade, uowService, eventAggregator, activitiesSet, showConfirmFunc, saveService,
            schemaFacade, reportingDataManageService, reportingStatistic, fileNameTransforms, documentInfoFactory, contentTypeService, chooseCompanyFunc, fileService)
        {

        }

        #endregion ctor

        /// <summary>
        /// Only the first AnnexName path is used, so the document must hold at least one. A path
        /// such as "/A/B/C" yields the tag "C" and the group XPath "/A/B".
        /// </summary>
        protected override void AddAttachmentsToDocument(IDocument document, IDictionary<string, AttachmentType> attachments)
        {
            var pathName = _searchParamService.GetParamPathes(document.Content, TaxParamNames.AnnexName).FirstOrDefault();
            //для протоколов - должна работать по всем вложениям
            //для протоколов в Attach_List для каждого файла хранится соответствующий тэг в параметре AnnexName. 
            //полный путь xpath может выглядить так /Файл/Документ/ПланПров/Сведения/ИмяФайл
            string fileNameTag = pathName.Substring(pathName.LastIndexOf('/') + 1);
            string xPath = pathName.Substring(0, pathName.LastIndexOf('/'));
            XmlDocument groupAttachNames = new XmlDocument();
            var documentStream = document.Content;
            // Rewinds the content stream before loading, so the XML is parsed from the beginning
            // whatever position earlier reads left it at.
            documentStream.Position = 0;
            groupAttachNames.Load(documentStream);
            foreach (XmlNode node in groupAttachNames.SelectNodes(xPath).OfType<XmlNode>())
            {
                // One id per group node, so files matched under the same node share it and files
                // under different nodes get different ids.
                Guid groupId = Guid.NewGuid();
                foreach (var attach in _attachments)
                {
                    // Each attachment file is opened by its full path once per group node and
                    // disposed after that node's matching.
                    using (var fileStream = new FileStream(attach.Key, FileMode.Open, FileAccess.Read))
                    {
                        AddAttachmentToDocument(document, fileStream,attach.Key, attach.Value, groupId, node, fileNameTag);
                    }
                }
            }
        }
        /// <summary>
        /// Adds one attachment per child element named tagName whose text equals the file's base
        /// name. The comparison is exact and case-sensitive, so "a.pdf" does not match "A.PDF".
        /// With no match nothing is added, and repeated matching elements under one node add the
        /// file more than once.
        /// </summary>
        private void AddAttachmentToDocument(IDocument document, Stream attachmentContent, string fileName, AttachmentType type, Guid groupId, XmlNode node, string tagName)
        {
            string baseFileName = Path.GetFileName(fileName);
            foreach (XmlNode xmlNode in node.SelectNodes(tagName))
            {
                if (xmlNode.InnerText == baseFileName)
                {
                    var att = document.AddAttachments(baseFileName, type);
                    att.OriginalName = Path.GetFileName(fileName);
                    att.ContentType = _contentTypeService.ContentTypeByExtension(Path.GetExtension(fileName));
                    // The document name comes from the НаимДок attribute of the group node, not of
                    // the matched child; a node without that attribute makes the indexer return
                    // null and the Value access throws.
                    att.CommonAttachData = new Dictionary<AttachmentParam, object>() { { AttachmentParam.GroupId, groupId }, { AttachmentParam.DocName, node.Attributes["НаимДок"].Value } };
                    // Rewinds before each copy because the same stream is copied again when
                    // several child elements match.
                    attachmentContent.Position = 0;
                    attachmentContent.StreamCopyTo(att.Content);
                }
            }
        }
    }
}
