/*
 * Save strategy for documents of the IUZapr content type. It also sets the tax name from a
 * document info factory before the base save steps.
 */
using Microsoft.Practices.Prism.Logging;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class IuZaprSaveStrategy : BaseDocSaveStrategy
    {
        private IDocumentInfoFactory _infoFactory;

        public IuZaprSaveStrategy(ITaxUoWService uowService,
                                      ITaxDalFacade dalFacade,
                                      IReportingDataManageService reportingDataManageService,
                                      IAttachmentsService attachmentsService,
                                      IDocumentInfoFactory infoFactory,
                                      ILoggerFacade logger
                                      )
            : base(uowService, dalFacade, reportingDataManageService, attachmentsService, logger)
        {
            _infoFactory = infoFactory;
        }

        /// <summary>
        /// Here the type and tax name are set before the base step, so the factory gets the
        /// document with its new content type but with its name and ИдФайл as they were before any
        /// refresh.
        /// </summary>
        protected override void SpecialUpdateAction(IDocument doc, bool needRefreshIdentifiers)
        {
            doc.ContentType = DocumentContentType.IUZapr;
            doc.Tax.Name = _infoFactory.GetName(doc);
            base.SpecialUpdateAction(doc, needRefreshIdentifiers);
        }
    }
}
