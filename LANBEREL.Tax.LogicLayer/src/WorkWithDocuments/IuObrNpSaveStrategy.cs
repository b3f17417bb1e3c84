/*
 * Save strategy that reuses the whole base save flow and marks the document with the IUObrNP
 * content type.
 */
using Microsoft.Practices.Prism.Logging;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class IuObrNpSaveStrategy : BaseDocSaveStrategy
    {

        public IuObrNpSaveStrategy(ITaxUoWService uowService,
                               ITaxDalFacade dalFacade,
                               IReportingDataManageService reportingDataManageService,
                               IAttachmentsService attachmentsService,
                               ILoggerFacade logger)
            : base(uowService, dalFacade, reportingDataManageService, attachmentsService, logger)
        {
        }

        /// <summary>
        /// The base step runs first, so the new name, ИдФайл and session identifier are set before
        /// the content type. The type is assigned on every save, whether or not identifiers are
        /// refreshed.
        /// </summary>
        protected override void SpecialUpdateAction(IDocument doc, bool needRefreshIdentifiers)
        {
            base.SpecialUpdateAction(doc, needRefreshIdentifiers);
            doc.ContentType = DocumentContentType.IUObrNP;
        }
    }
}
