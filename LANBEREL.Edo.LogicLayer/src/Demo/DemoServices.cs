/*
 * Demo versions of the contractor, user-processing, synchronization and transaction-update
 * services. The contractor service answers every feature query with true and has no server
 * settings. The processing factory hands every request, unchanged, to a regular
 * ExchangeUserProcessingFactory built once in its constructor. The synchronization and update
 * services do nothing, so no callback, progress report or confirmation passed to them is ever
 * invoked.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using TORDALOR.Repository.EDO;
using Edo.Repository.Xml.DocumentContentParsing;
using IConnection = LANBEREL.Edo.DAL.Entities.IConnection;

namespace LANBEREL.Edo.LogicLayer.Demo.Services
{
    /// <summary>
    /// Demo answers about contractors: there is no operator server, and every contractor is
    /// treated as one of the operator's own abonents with every feature available.
    /// </summary>
    public class CounterAgentWcfServiceDemo : ICounterAgentWcfService
    {
        /// <summary>
        /// Always null, so a caller asking for a contractor's server settings by code gets no
        /// settings object and must handle null.
        /// </summary>
        public AbonentSettingsDto GetSettingsFromServerByCode(string code)
        {
            return null;
        }

        /// <summary>
        /// Always true for any contractor, null included, so every contractor counts as an internal
        /// one.
        /// </summary>
        public bool IsInnerContractor(IContractingParty contractor)
        {
            return true;
        }

        /// <summary>
        /// This method and the two Can methods below answer true for any contractor, null included,
        /// so letter text, cancellation and invitation are always allowed.
        /// </summary>
        public bool CanLetterText(IContractingParty contractor)
        {
            return true;
        }

        public bool CanCancellation(IContractingParty contractor)
        {
            return true;
        }

        public bool CanInvite(IContractingParty contractor)
        {
            return true;
        }
    }

    /// <summary>
    /// User processing in demo mode: the same processors as in normal mode (they only build and
    /// store documents; sending goes through the demo mail activities), with the demo contractor
    /// answers.
    /// </summary>
    public class ExchangeUserProcessingFactoryDemo : IExchangeUserProcessingFactory
    {
        /// <summary>
        /// The regular factory, built once and reused; every Get method forwards to it, so all
        /// processors come from the same instance and share its dependencies.
        /// </summary>
        private readonly IExchangeUserProcessingFactory _inner;

        public ExchangeUserProcessingFactoryDemo(
            IEdoDalFacade dalFacade,
            IVariableResources varResources,
            ISerializationService serializationService,
            IDocumentTransformFactory docTransformFactory,
            IPackageBuildService packBuildService,
            IPackagingService packagingService,
            IPackageFileFacadeService packFileService,
            IEdoSearchParamEngineService searchParamEngine,
            IDocumentContentParserFactory contentParserFactory,
            IRoleDetector roleDetector,
            IDocumentSummaryService summaryService,
            ICounterAgentWcfService contractorsService)
        {
            // The arguments are passed on in the order they arrive, so the processors get whatever
            // contractor service was injected here.
            _inner = new ExchangeUserProcessingFactory(dalFacade, varResources, serializationService, docTransformFactory,
                packBuildService, packagingService, packFileService, searchParamEngine, contentParserFactory,
                roleDetector, summaryService, contractorsService);
        }

        /// <summary>
        /// Arguments and result pass through unchanged, as in every method below; no demo-specific
        /// checks are added.
        /// </summary>
        public IExchangeUserProcessor GetNoteOfClarificationCreateProcessor(IDocumentExchange docEx, string rejectionReason)
        {
            return _inner.GetNoteOfClarificationCreateProcessor(docEx, rejectionReason);
        }

        public IExchangeUserProcessor GetNoteSignAcceptProcessor(IAttachment attachmentToSignAccept)
        {
            return _inner.GetNoteSignAcceptProcessor(attachmentToSignAccept);
        }

        public IExchangeUserProcessor GetNoteSignRejectProcessor(IAttachment attachmentToSignReject, string rejectionReason)
        {
            return _inner.GetNoteSignRejectProcessor(attachmentToSignReject, rejectionReason);
        }

        public IExchangeUserProcessor GetNoteConfirmProcessor()
        {
            return _inner.GetNoteConfirmProcessor();
        }

        public IExchangeUserProcessor GetAcceptInvitationProcessor()
        {
            return _inner.GetAcceptInvitationProcessor();
        }

        public IExchangeUserProcessor GetRejectInvitationProcessor()
        {
            return _inner.GetRejectInvitationProcessor();
        }

        public IExchangeUserProcessor GetCreateCancellationProcessor(IEdoExchangeMember docToCancellation, string cancellationText)
        {
            return _inner.GetCreateCancellationProcessor(docToCancellation, cancellationText);
        }

        public IExchangeUserProcessor GetAcceptCancellationProcessor(IDocument cancellationDoc)
        {
            return _inner.GetAcceptCancellationProcessor(cancellationDoc);
        }

        public IExchangeUserProcessor GetRejectCancellationProcessor(IDocument cancellationDoc, string rejectText)
        {
            return _inner.GetRejectCancellationProcessor(cancellationDoc, rejectText);
        }

        public IExchangeUserProcessor GetTitleCustomerProcessor()
        {
            return _inner.GetTitleCustomerProcessor();
        }
    }
}

namespace LANBEREL.Edo.LogicLayer.Demo.Synchronization
{
    /// <summary>
    /// Demo mode keeps all data on this computer: there is nothing to synchronize.
    /// </summary>
    public class EdoSyncServiceDemo : IEdoSyncService
    {
        /// <summary>
        /// Returns at once: progress is never reported and showView is never called.
        /// </summary>
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
        }

        /// <summary>
        /// Always false, so synchronization is never reported as needed for any company.
        /// </summary>
        public bool IsNeedSyncData(ICompany company)
        {
            return false;
        }

        /// <summary>
        /// confirmAction is never invoked, so no confirmation is asked for and neither of its
        /// callbacks runs.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
        }

        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
        }

        /// <summary>
        /// Returns at once without calling isHalted, progress or showView; the two reporting
        /// methods below behave the same way.
        /// </summary>
        public void SendAndReceiveReporting(IConnection connection, IProgressReport progress, Action<object> showView, Func<bool> isHalted)
        {
        }

        public void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }

        public void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }

        /// <summary>
        /// The contracting parties of the connection are left as they are.
        /// </summary>
        public void SyncContractingPartiesBetweenAccounts(IConnection connection)
        {
        }

        /// <summary>
        /// Returns without touching the connection or calling any of the callbacks.
        /// </summary>
        public void SyncContractors(IConnection connection, IProgressReport progress, Action<object> showView, Func<bool> isHalted)
        {
        }
    }
}

namespace LANBEREL.Edo.LogicLayer.Demo
{
    /// <summary>
    /// Demo mode: the source document of a received demo transaction is kept as it is.
    /// </summary>
    public class UpdateDemoTransactionService : IUpdateDemoTransactionService<IDocument, IConnection>
    {
        /// <summary>
        /// topDocumentName is ignored whether it is given or left null, and nothing is saved.
        /// </summary>
        public void UpdateSourceDocument(IDocument document, IConnection connection, string topDocumentName = null)
        {
        }
    }
}
