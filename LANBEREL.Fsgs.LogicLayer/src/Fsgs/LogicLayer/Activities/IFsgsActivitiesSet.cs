/*
 * Hands out ready-made activity objects, each bound at creation to the arguments passed in: a
 * connection, document, exchange, queue item, department, update mode or a set of connections.
 * Callers get back a plain IActivity or a narrower contract such as IForCompanyActivity,
 * IUpdateActivity, IDocumentSendActivity or ICopyDocumentsActivity. Getters without arguments
 * return activities that carry no bound target, while every UpdateMode-taking getter returns
 * IUpdateActivity.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public interface IFsgsActivitiesSet
    {
        IActivity GetReportingReceiveSendSyncActivity(IConnection connection);

        IForCompanyActivity GetReportingReceiveSyncActivity();

        IForCompanyActivity GetReportingSendSyncActivity();

        IActivity GetBackgroundSyncAndMailActivity();

        IActivity GetCompanyParametersSyncActivity(IConnection connection);

        IActivity GetProcessMailActivity(IProcessingQueueItem item);

        IForCompanyActivity GetMailReceiveAndSendActivity();

	    IForCompanyActivity GetCompanyNameActivity();

        IDocumentCheckActivity GetCheckActivity(IDocument doc);

        IDocumentViewActivity GetViewActivity(IDocument doc);

        IActivity GetRemoveActivity(IDocument doc, IConnection connection);

        IActivity GetRemoveExchangeActivity(IDocumentExchange exchange);

        /// <summary>
        /// Both import checks return ICanDocImportActivity&lt;string&gt;; the accountant variant is
        /// a separate getter, not a parameter.
        /// </summary>
        ICanDocImportActivity<string> GetCanDocImportActivity();

        ICanDocImportActivity<string> GetCanAccountantDocImportActivity();

        IUpdateActivity GetUpdateFormsActivity(UpdateMode mode);

        /// <summary>
        /// saveAfterCopy defaults to false, so callers that omit it get the activity with that flag
        /// off.
        /// </summary>
        ICopyDocumentsActivity GetCopyDocumentsActivity(IDocument document, IConnection connection, bool saveAfterCopy = false);

        IActivity GetMailBackgroundActivity();

        IDocumentSendActivity GetExpressStatisticalSendActivity(IDocument document, IConnection connection);

        /// <summary>
        /// Letter send overload built from a document plus a subject string.
        /// </summary>
        IDocumentSendActivity GetExpressLetterSendActivity(IDocument documents, string letterTheme, IConnection connection);

        /// <summary>
        /// Letter send overload built from an existing exchange, so no subject is passed here.
        /// </summary>
        IDocumentSendActivity GetExpressLetterSendActivity(IDocumentExchange exchange, IConnection connection);

        IDocumentSendActivity GetExpressAccountantReportSendActivity(IDocument document, IConnection connection);

        IUpdateActivity GetUpdatePostServerActivity(UpdateMode mode);

        /// <summary>
        /// Update by UpdateMode alone.
        /// </summary>
        IUpdateActivity GetUpdateDepartmentsInfoActivity(UpdateMode mode);

        /// <summary>
        /// Overload that updates from a single IDepartment instead of a mode, despite the plural
        /// parameter name.
        /// </summary>
        IUpdateActivity GetUpdateDepartmentsInfoActivity(IDepartment departments);

        IFsgsConnectionImportActivity GetFsgsConnectionImportActivity();

        IExternalMigrationActivity GetExternalMigrationActivity();

        IForCompanyActivity GetRemoveCompanyDataActivity();

        IUpdateActivity GetUpdateAllConnectionsActivity(UpdateMode updateMode);

        IForCompanyActivity GetUpdateRepresentedActivity();

        IUpdateActivity GetUpdateConnectionActivity(IConnection connection, UpdateMode updateMode);

        /// <summary>
        /// Takes a whole sequence of connections to handle in one activity.
        /// </summary>
        IActivity GetRegisterConnectionsActivity(IEnumerable<IConnection> connections);
    }
}
