/*
 * Factory for the FSRAR activities: import pre-check, container upload, document removal,
 * certificate update, document view and document check. FileDocImportActivity uses it to build the
 * view, remove and check activities for a newly imported document.
 */
using System.Collections.Generic;

using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.LogicLayer.Activities
{
    public interface IFsrarActivitiesSet
    {
        ICanDocImportActivity<string> GetCanDocImportActivity();

        IActivity GetUploadPackageActivityFor(IDocument document, IConnection connection, string directoryForUpload);

        IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> documents, ICompany company);
        
        IUpdateActivity GetUpdateFsrarCertsActivity(LANBEREL.Repository.Enums.UpdateMode updateMode, IFsrarSettingsRepository _settingsRepository);

        IDocumentViewActivity GetDocumentViewActivity(IDocument document);

        IDocumentCheckActivity GetCheckDocumentActivity(IDocument document);
    }
}
