/*
 * Hands out the activities for EDO workflows: reporting send/receive sync, company parameter and
 * contractor sync, mail checking, sending, receiving and processing, exchange and document
 * creation, copying, removal and import, settings and contractor updates, connection import,
 * contractor invitation handling, transaction unloading and company data removal. Methods that act
 * on a specific connection, document or contractor take it as an argument. Getters without a
 * connection return IForCompanyActivity or similar company-level interfaces. showView-style
 * parameters receive an object from the activity.
 */
using System.Collections.Generic;
using System.IO;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document;
using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.Update;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.LogicLayer.ActivitiesSet
{
    public interface IEdoActivitiesSet
    {
        IActivity GetReportingSendReceiveSyncActivity(IConnection connection, System.Action<object> showViewAction);
        IActivity GetCompanyParametersSyncActivity(IConnection connection, System.Action<object> showViewAction);
        IForCompanyActivity GetReportingSendSyncActivity();
        IForCompanyActivity GetReportingReceiveSyncActivity();
        IForCompanyActivity GetSyncContractorsActivity(System.Action<object> showView);
        IActivity GetBackgroundSyncAndMailActivity();
        IActivity GetReportingSendSyncActivity(IConnection connection);
        ICheckNewMailActivity GetCheckMailActivity(IConnection connection, MailExchangeInitiator initiator);
        IActivity GetMailActivityBy(IConnection connection, MailExchangeMode mode, MailExchangeInitiator initiator);
        IActivity GetMailProcessActivity(IConnection connection);
        /// <summary>
        /// Works only on the given messages instead of all messages of the connection.
        /// </summary>
        IActivity GetMailReprocessActivity(IConnection connection, IEnumerable<IMessage> messagesToReprocess);
        IMailReceiveForCompanyActivity GetMailReceiveAllActivity();
        IMailReceiveForCompanyActivity GetNameMemberActivity();
        IForCompanyActivity GetMailProcessAllActivity();
        IForCompanyActivity GetMailSendAllActivity();
        IActivity GetBackgroundMailActivity();
        IActivity GetCreateGroupEchangeActivity(IDocument toExchange);
        IActivity GetRemoveExchangeActivity(IDocumentExchange documentExchange);
        ICopyDocumentsActivity CopyDocumentsActivity(IEnumerable<IDocument> toCopy);
        IActivity GetRemoveDocumentsActivity(IDocument doc, IConnection connection);
        IActivity GetImportDocumentsActivity(System.Action<Stream, string> addAttach, string pathToFolder);
        IUpdateForCompanyActivity GetUpdateConnectionSettingsActivity(UpdateMode mode);
        IUpdateActivity GetUpdateSpecopSettingsActivity(UpdateMode mode);
        /// <summary>
        /// The second overload limits the update to the listed contracting parties; params lets
        /// callers pass any number of them.
        /// </summary>
        IUpdateActivity GetUpdateContrPartiesActivity(UpdateMode mode);
        IUpdateActivity GetUpdateContrPartiesActivity(UpdateMode mode, params IContractingParty[] contractingParties);
        Activities.IEdoConnectionImportActivity GetConnectionImportActivity();
        IActivity GetContractorRemoveActivity(IContractingParty contractor);
        /// <summary>
        /// The invite, re-invite and reject-invite getters each take the contractor and the
        /// connection the route concerns.
        /// </summary>
        IActivity GetContractorInviteActivity(IContractingParty contractor, IConnection connection);
        IActivity GetContractorReInviteActivity(IContractingParty contractor, IConnection connection);
        IActivity GetContractorRejectInviteActivity(IContractingParty contractor, IConnection connection);
        IActivity GetUnloadTransactionsActivity(EdoDocumentQueryParam query, string path);
        IForCompanyActivity GetRemoveCompanyDataActivity();
        IActivity GetFillDocsParamsActivity();
    }
}
