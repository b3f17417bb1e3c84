/*
 * Factory contract for the Pfr activities. Each method takes the inputs one kind of work needs,
 * such as a connection, a document exchange, documents, files or an update mode, and returns an
 * activity object to run. Methods returning IForCompanyActivity take no connection, while the
 * connection-bound ones take an IConnection. Delegates passed in let an activity ask the user a
 * question or show check results.
 */
using System;
using System.Collections.Generic;

using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface IPfrActivitiesSet
    {
        IActivity GetReportingSendReceiveSyncActivity(IConnection connection);
        IActivity GetCompanyParametersSyncActivity(IConnection connection);
        IForCompanyActivity GetReportingReceiveSyncActivity();
        IForCompanyActivity GetReportingSendSyncActivity();
        IActivity GetBackgroundSyncAndMailActivity();
        IExpressSendActivity GetExpressSendActivity(IDocumentExchange exchange, IConnection connection);
        /// <summary>
        /// needLogCheckNew defaults to true, and mode is a CheckMailMode value.
        /// </summary>
        ICheckNewMailActivity GetCheckActivity(IConnection connection, CheckMailMode mode, bool needLogCheckNew = true);
        /// <summary>
        /// background defaults to false, the same default the MailReceiveActivity constructor uses.
        /// </summary>
        IMailReceiveActivity GetReceiveActivity(IConnection connection, bool background = false);
        IActivity GetSendActivity(IDocumentExchange exchange, IConnection connection, bool background = false);
        IForCompanyActivity GetMailReceiveAndSendActivity();
        IForCompanyActivity GetNameMemberActivity();
        IForCompanyActivity GetUpdateRepresentedActivity();
        /// <summary>
        /// userConfirm gets a string and returns the user's answer as UserDialogResult.UserConfirm
        /// or UserReject.
        /// </summary>
        IDocumentCheckActivity GetCheckDocumentsAsPackageActivity(IEnumerable<IDocumentInfo> documents, Func<string, UserDialogResult> userConfirm);
        /// <summary>
        /// showCheckResults takes an IPFRCheckable, the same delegate shape GetCheckExhangeActivity
        /// takes.
        /// </summary>
        IImportExchangeActivity GetImportExchangeActivity(IConnection connection, IEnumerable<IDocumentInfo> documents, Action<IPFRCheckable> showCheckResults);
        IImportFileActivity GetImportFileActivity(string[] files);
        IActivity GetMailSomeActivity(IEnumerable<IProcessingQueueItem> items);
        /// <summary>
        /// saveAfterCopy defaults to false.
        /// </summary>
        ICopyDocumentsActivity GetCopyDocumentsActivity(IDocumentExchange exchange, IConnection connection, bool saveAfterCopy = false);
        IActivity GetRemoveExchangeActivity(IDocumentExchange documentExchange, IConnection connection);
        IActivity GetMailBackgroundActivity();
        IPfrCheckXmlUpdateActivity CheckXmlUpDateActivity(UpdateMode Updatemode);
        /// <summary>
        /// The overload below adds a function that supplies the departments to update.
        /// </summary>
        IUpdateActivity GetUpdateDepartmentsActivity(UpdateMode  mode);
        IUpdateActivity GetUpdateDepartmentsActivity(UpdateMode mode, Func<IEnumerable<IPFRDepartment>> getDepartmentsToUpdateFunc);
        IUpdateActivity GetUpdatePostServerSettingsActivity(UpdateMode mode);
        IDocumentCheckActivity GetCheckExhangeActivity(IDocumentExchange exchange, Action<IPFRCheckable> action);
        IPfrConnectionImportActivity GetPfrConnectionImportActivity();
        IExternalMigrationActivity GetExternalMigrationActivity();
        IForCompanyActivity GetRemoveCompanyDataActivity();
        IDocumentViewActivity GetViewExchangeActivity(IDocumentExchange documentExchange);
        IUpdateActivity GetUpdateAllConnectionsActivity(UpdateMode updateMode);
        IUpdateActivity GetUpdateConnectionActivity(IConnection connection, UpdateMode updateMode);
    }
}
