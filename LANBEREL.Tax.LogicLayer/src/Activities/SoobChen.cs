/*
 * Group import whose only change to its base is how attachments are joined to the imported
 * document. The document's XML content is parsed. For each НапрДок node under
 * Файл/Документ/СведСогл, every file in the base class's attachment map is opened and attached
 * when an ИмяФайл child of that node names it. Attachments matched for one node share a fresh
 * group id and carry the node's НаимДок attribute as their document name. A file named by several
 * nodes is attached once per node.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using System.Linq;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.Extensions;
using System;
using LANBEREL.Utility.IO;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class SoobChen : TaxGroupImportActivity
    {
        public SoobChen(ITaxName fileName, string filePath,
           IDictionary<string, AttachmentType> attachments, 
           LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService searchParamService, 
           ITaxDalFacade dalFacade, ITaxUoWService uowService, IEventAggregator eventAggregator, 
           ITaxActivitiesSet activitiesSet, 
           Func<string, bool> showConfirmFunc, IDocumentSaveService saveService, IFormSchemasFacade schemaFacade,
           IReportingDataManageService reportingDataManageService,
           ITaxReportingStatisticRepository reportingStatistic, IFileNameTransformsFactory fileNameTransforms,
           IDocumentInfoFactory documentInfoFactory,
           IContentTypeService contentTypeService,
           Func<IEnumerable<LANBEREL.Infrastructure.DAL.Entities.ICompany>, LANBEREL.Infrastructure.DAL.Entities.ICompany> chooseCompanyFunc,
            LANBEREL.Utility.IO.IFileService fileService)
            : base(fileName, filePath, attachments, searchParamService, dalFacade, uowService, eventAggregator,
            activitiesSet,
            showConfirmFunc, saveService, schemaFacade, reportingDataManageService, reportingStatistic,
            fileNameTransforms,
            documentInfoFactory, contentTypeService, chooseCompanyFunc, fileService)
        { }

        protected override void AddAttachmentsToDocument(IDocument document, IDictionary<string, AttachmentType> attachments)
        {
            XmlDocument xmlDoc = new XmlDocument();
            var docStream = document.Content;
            // Load reads from the current position, and the content may have been left at its end
            // after being written.
            docStream.Position = 0;
            xmlDoc.Load(docStream);

            var nodeList = xmlDoc.SelectNodes("//Файл/Документ/СведСогл/НапрДок").OfType<XmlNode>();
            foreach (var node in nodeList)
            {
                // One group id per node, shared by every attachment matched for that node.
                var groupId = Guid.NewGuid();

                foreach (var item in _attachments)
                {
                    // Keys are file paths; each file is opened again for every node, and a missing
                    // file makes FileMode.Open throw.
                    using (var fileStream = new FileStream(item.Key, FileMode.Open, FileAccess.Read))
                    {
                        this.AddAttachmentToDocument(document, fileStream, item.Key, item.Value, groupId, node);
                    }
                }
            }
        }

        private void AddAttachmentToDocument(IDocument document, Stream attachmentContent,
          string fileName, AttachmentType type, Guid groupId, XmlNode node)
        {
            var attachName = Path.GetFileName(fileName);
            var innerFileNameNode = node.SelectNodes("ИмяФайл").OfType<XmlNode>();
            foreach (var fname in innerFileNameNode)
            {
                // Exact, case-sensitive match on the bare name: a key of in/act.pdf matches an
                // ИмяФайл element whose text is act.pdf, and no match adds nothing.
                if (fname.InnerText == attachName)
                {
                    var attachment = document.AddAttachments(attachName, type);
                    attachment.OriginalName = Path.GetFileName(fileName);
                    attachment.ContentType = _contentTypeService.ContentTypeByExtension(Path.GetExtension(fileName));
                    // The content type comes from the file extension; a node without the НаимДок
                    // attribute makes the lookup below fail with NullReferenceException.
                    attachment.CommonAttachData = new Dictionary<AttachmentParam, object>
              {
                {AttachmentParam.GroupId, groupId},
                {AttachmentParam.DocName, node.Attributes["НаимДок"].Value}
              };
                    // Rewound on every match because the same stream is copied again when several
                    // ИмяФайл entries name this file.
                    attachmentContent.Position = 0;
                    attachmentContent.StreamCopyTo(attachment.Content);
                }
            }
        }
    }
}
