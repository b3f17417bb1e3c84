/*
 * Turns the main document of a received package into a new document entity on an existing
 * exchange. Execute first pulls the repositories and services from the action environment, then
 * checks CanExecute. It locates the exchange, either from the environment or by querying on the
 * connection and the exchange GUID, and finds or adds the transaction named by the transaction
 * rule, marking it delivered and incoming. A subclass builds the document in CreateDocument from
 * the main file's bytes; the base then copies its signatures, adds attachments with their own
 * signatures and lets ModifyExchange adjust the exchange. The target fields are shared state that
 * the hooks read, valid only after Execute has set them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.DAL;
using LANBEREL.UnitOfWork;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.Repository.Services.PackageFileServices;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Derived classes must supply CreateDocument and may narrow CanExecute, extend
    /// ProcessAttachments or UpdateAttachment, and switch IsSeparatedTransaction on.
    /// </summary>
    public abstract class ParceDocument : ProcessAction
    {
        /// <summary>
        /// The repositories and services below are assigned in ConfigureAction at the start of
        /// every Execute, so they are unset until the first run begins.
        /// </summary>
        protected IEdoDalFacade _dalFacade;
        protected IRepository<IDocument, IDocumentBuilder> _docRep;
        protected IRepository<IConnection, IConnectionBuilder> _connRep;
        protected IDocumentExchangeRepository _exchangeRep;
        protected IContractingPartyRepository _contractorRep;
        protected IRepository<IMessage, IMessageBuilder> _messageRep;
        protected IEdoReportingStatisticRepository _reportingStatistic;
        protected ICryptoService _cryptoService;
        protected IDocumentSummaryService _summaryService;
        protected ISerializationService SerializationService;
        protected IPackageFileFacadeService PackFileDacadeService;
        protected IEdoSearchParamEngineService SearchParamService;

        /// <summary>
        /// These targets are resolved in Execute before CreateDocument is called, so a derived
        /// CreateDocument can link the new document to them.
        /// </summary>
        protected IConnection _targetConn;
        protected IMessage _targetMessage;
        protected IDocumentExchange _targetExchange;
        protected IDocExTransaction _targetTransaction;
        protected ActionContext Context; // контекст действия

        /// <summary>
        /// Called once per Execute with the raw bytes of the main package file, after the exchange
        /// and transaction are resolved; the returned entity then receives signatures and
        /// attachments.
        /// </summary>
        protected abstract IDocument CreateDocument(byte[] mainDocContent);

        public override void Execute(ActionContext context)
        {
            // This runs before CanExecute because overrides of CanExecute read Context, which is
            // set here.
            ConfigureAction(context);

            if (!CanExecute())
            {
                // Cancelling returns before any lookup, so the exchange and its transactions stay
                // unchanged.
                context.CancelAction = true;
                return;
            }

            _targetConn = context.Environment.GetData<IConnection>(ExchangeActionsContextParams.Connection.ToStringValue());
            _targetMessage = context.Environment.GetData<IMessage>(ExchangeActionsContextParams.CurrentMessage.ToStringValue());
            IDocExFactory exFactory = context.Environment.GetData<IDocExFactory>(ExchangeActionsContextParams.ExchangeFactory.ToStringValue());
            _targetExchange = context.Environment.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue());

            // When the environment holds no exchange, it is looked up by the package's exchange
            // GUID within the current connection only, and the first match is taken.
            if (_targetExchange.IsNull())
            {
                EdoExchangeQueryParam searchParam = new EdoExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = new List<string> { _targetConn.Identifier.ToString() },
                    ExchangeGuids = new List<string>() { context.InputBuilder.PackageDescription.ExchangeGuid }
                };
                _targetExchange = _exchangeRep.Query(searchParam).FirstOrDefault();
            }

            if (_targetExchange.IsNull())
            {
                // SetParams puts the message's XMessageID into the text, so the failing message
                // can be identified.
                throw new Exception("Не найден документооборот, к которому относится обрабатываемое сообщение ( идентификатор {0} )".SetParams(_targetMessage.XMessageID));
            }

            // The rule supplies a type string, parsed to TransactionType, and a TypeCode compared
            // with SerialNumber; an existing transaction must match both.
            var newTransType = context.Environment.TransactionRule.TypeString.FromStringValue<TransactionType>();

            _targetTransaction = _targetExchange.RelatedTransactions
                .Where(t => t.Type == newTransType && t.SerialNumber == context.Environment.TransactionRule.TypeCode).FirstOrDefault();

            // A transaction is added when none matches, or when IsSeparatedTransaction is on and
            // the match is not SelfCreated. The creator is requested as an input one (IsOutput
            // false) for the exchange type and connection, and only an
            // IWithUpdateTransactionsCreator can add it.
            if (_targetTransaction.IsNull() || (IsSeparatedTransaction && _targetTransaction.Status != TransactionStatus.SelfCreated))
            {
                Dictionary<ExchangeCreateParam, Object> parms = new Dictionary<ExchangeCreateParam, object>();
                parms.Add(ExchangeCreateParam.IsOutput, false);
                var testcreator = exFactory.GetDocExchangeCreator(_targetExchange.Type, _targetConn, parms);
                if (!(testcreator is IWithUpdateTransactionsCreator)) throw new Exception($"В ДО отсутствует транзакция { newTransType } и обработчик не поддерживает ее добавление");
                _targetTransaction = ((IWithUpdateTransactionsCreator)testcreator).UpdateTransactions(_targetExchange, newTransType);
            }

            // Applied both to a found transaction and to a newly added one.
            _targetTransaction.Status = TransactionStatus.Delivered;
            _targetTransaction.Direction = TransactionDirection.In;

            // The chosen description entry is the first whose type is among the rule's main
            // document types; its file name selects the file in the built package.
            var mainPackageDocumentInfo = context.InputBuilder.PackageDescription.AnyFirstDocumentByType(context.Environment.TransactionRule.MainDocuments); ;
            var inputPackage = context.InputBuilder.GetResult();
            var mainPackageDocument = inputPackage.GetFile(mainPackageDocumentInfo.File.Name);
            var mainDocumentBytes = mainPackageDocument.ContentAsArray;

            var newDocument = CreateDocument(mainDocumentBytes);
            // A present GUID string must be in a format the Guid constructor accepts, otherwise
            // the constructor throws and the action stops.
            if (!string.IsNullOrEmpty(mainPackageDocumentInfo.Guid))
                newDocument.InPackageId = new Guid(mainPackageDocumentInfo.Guid);
            if (!string.IsNullOrEmpty(mainPackageDocumentInfo.DocumentUserDescription))
                newDocument.Description = mainPackageDocumentInfo.DocumentUserDescription;

            // Each signature is created on the new document through the callback and verified
            // against the main file.
            SaveSignaturesFor(context, inputPackage, mainPackageDocumentInfo, mainPackageDocument, (s) => newDocument.AddSignature(s, string.Empty));

            ProcessAttachments(context, inputPackage, newDocument);

            // Called only after the document and all its attachments are complete.
            ModifyExchange(newDocument);

            // Writing the exchange back lets later actions use it even when it was found by query
            // here.
            context.Environment.PutData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue(), _targetExchange);
            // Incoming statistics are recorded only for exchanges that DocumentHelper allows to
            // show as incoming.
            if (DocumentHelper.CanShowIncomingDocFor(_targetExchange))
            {
                _reportingStatistic.AddIncomingTransaction(_targetConn.Company, _targetTransaction);
            }
        }

        /// <summary>
        /// The related document is the first one of the exchange's first transaction; it is reset
        /// only when it was viewed, and that reset adds one to the company's Total counter.
        /// </summary>
        protected virtual void ModifyExchange(IDocument mainDocument)
        {
            // если пришло извещение то помечаем основной документ как непрочитанный
            if (mainDocument.Type == DocumentType.NoteConfirm)
            {
                var relatedDocument = _targetExchange.FirstTransaction.RelatedDocuments.FirstOrDefault();
                if (relatedDocument.IsNotNull() && relatedDocument.IsViewed)
                {
                    relatedDocument.IsViewed = false;
                    _reportingStatistic.IncrementCounter(_targetExchange.AssociatedConnection.Company, CounterType.Total);
                }
            }
        }

        /// <summary>
        /// The default accepts every package; overrides filter on the main document type.
        /// </summary>
        protected virtual bool CanExecute()
        {
            return true;
        }

        /// <summary>
        /// For each document in the package description, an attachment is added under its original
        /// file name, dated now in UTC, typed from the description, set to ResolutionRequired,
        /// filled with the file's bytes and given its signatures before UpdateAttachment runs.
        /// </summary>
        protected virtual void ProcessAttachments(ActionContext context, IPackage inputPackage, IDocument newDocument)
        {
            foreach (var attachDocumentDescription in context.InputBuilder.PackageDescription.ListAllDocuments())
            {
                IPackageFile attachPackageDocument = inputPackage.GetFile(attachDocumentDescription.File.Name);

                var attachDoc = newDocument.AddAttachment(attachDocumentDescription.OriginalFileName, attachDocumentDescription.OriginalFileName, attachDocumentDescription.DocumentUserDescription, DateTime.UtcNow, false);
                // As for the main document, the Guid is applied only when present.
                if (!string.IsNullOrEmpty(attachDocumentDescription.Guid))
                    attachDoc.InPackageId = new Guid(attachDocumentDescription.Guid);

                // The description's type string is mapped to the enum through its StringValue
                // attribute; Letter becomes Attachment, while any other type is kept as it is.
                var attachDocType = StringValueAttribute.GetFromStringValue<DocumentType>(attachDocumentDescription.DocumentType);
                if (attachDocType == DocumentType.Letter)
                {
                    attachDoc.Type = DocumentType.Attachment;
                }
                else
                {
                    attachDoc.Type = attachDocType;

                }
                attachDoc.AttachmentStatus = AttachmentStatus.ResolutionRequired;
                // Clearing first makes the package file's bytes the only content of the
                // attachment.
                attachDoc.ClearContent();
                attachDoc.Content.WriteData(attachPackageDocument.ContentAsArray);

                SaveSignaturesFor(context, inputPackage, attachDocumentDescription, attachPackageDocument, (s) => attachDoc.AddSignature(s, string.Empty));

                UpdateAttachment(attachDoc);
            }
        }

        /// <summary>
        /// Called once per attachment after its content and signatures are set; it does nothing by
        /// default.
        /// </summary>
        protected virtual void UpdateAttachment(IAttachment attachDoc)
        {

        }

        /// <summary>
        /// When true, a found transaction that is not SelfCreated is replaced by a newly added one.
        /// </summary>
        protected virtual bool IsSeparatedTransaction => false;

        /// <summary>
        /// Every dependency is read from the environment by its ExchangeActionsContextParams key;
        /// the repositories come through the DAL facade, so the facade is fetched first.
        /// </summary>
        private void ConfigureAction(ActionContext context)
        {
            Context = context;

            _dalFacade = context.Environment.GetData<IEdoDalFacade>(ExchangeActionsContextParams.DalFacade.ToStringValue());

            _docRep = _dalFacade.Repositories.DocumentRepository;
            _connRep = _dalFacade.Repositories.ConnectionRepository;
            _exchangeRep = _dalFacade.Repositories.DocumentExchangeRepository;
            _messageRep = _dalFacade.Repositories.MessageRepository;
            _contractorRep = _dalFacade.Repositories.ContractingPartyRepository;
            _summaryService = context.Environment.GetData<IDocumentSummaryService>(ExchangeActionsContextParams.DocumentSummaryService.ToStringValue());
            SerializationService = context.Environment.GetData<ISerializationService>(ExchangeActionsContextParams.SerializationService.ToStringValue());
            PackFileDacadeService = context.Environment.GetData<IPackageFileFacadeService>(ExchangeActionsContextParams.PackageFileFacadeService.ToStringValue());
            SearchParamService = context.Environment.GetData<IEdoSearchParamEngineService>(ExchangeActionsContextParams.SearchParamService.ToStringValue());
            _reportingStatistic = context.Environment.GetData<IEdoReportingStatisticRepository>(ExchangeActionsContextParams.ReportingStatistic.ToStringValue());
            _cryptoService = context.Environment.GetData<ICryptoService>(ExchangeActionsContextParams.CryptoService.ToStringValue());
        }

        /// <summary>
        /// For each signature listed for the description, the signature file is looked up in the
        /// package, and entries without a file are skipped. The callback creates the entity from
        /// the file stream, and verification against the signed file supplies its type, thumbprint,
        /// check time and verdict.
        /// </summary>
        protected void SaveSignaturesFor(ActionContext context, IPackage inputPackage, IPackageDocumentInfo mainDocumentDescription, IPackageFile mainPackageDocument, Func<Stream, ISignature> addSignFunc)
        {
            foreach (IPackageSignatureInfo signDescription in mainDocumentDescription.Signatures)
            {
                var signFile = inputPackage.GetFile(signDescription.Name);

                if (signFile.IsNotNull())
                {
                    var signType = GetSignType(signDescription);

                    var signEntity = addSignFunc.Invoke(signFile.ContentAsStream);
                    signEntity.Type = signType;

                    //проверяем подпись
                    ISignatureFile initialSignatureFile = PackFileDacadeService.CreateSignatureFile(signFile.Name, signFile.ContentAsArray, mainPackageDocument);

                    SignValidationResult verifyingReseult = PackFileDacadeService.VerifySign(initialSignatureFile);

                    // A thumbprint is recorded only when verification returned a certificate.
                    if (verifyingReseult.SignCert != null) signEntity.CertificateThumbprint = verifyingReseult.SignCert.Thumbprint;

                    // This is local time, whereas documents and attachments are dated in UTC.
                    signEntity.CheckDate = DateTime.Now;

                    // Statuses other than Success and Error leave IsCorrect and ReasonIncorrect as
                    // they were on the entity.
                    switch (verifyingReseult.Status)
                    {
                        case SignatureValidationResult.Success:
                            signEntity.IsCorrect = true;
                            signEntity.ReasonIncorrect = string.Empty;
                            break;
                        case SignatureValidationResult.Error:
                            signEntity.IsCorrect = false;
                            // Each error is placed before the text built so far, so errors a, b
                            // and c give "c ; b ; a".
                            signEntity.ReasonIncorrect = verifyingReseult.Errors.Aggregate((acc, e) => e + " ; " + acc);
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Signer maps to ClientSign and Producer to EmployeSign; any other role keeps the
        /// ClientSign default.
        /// </summary>
        private SignatureType GetSignType(IPackageSignatureInfo signInfo)
        {
            SignatureType signType = SignatureType.ClientSign;

            switch (signInfo.Role)
            {
                case SignerRole.Signer:
                    signType = SignatureType.ClientSign;
                    break;
                case SignerRole.Producer:
                    signType = SignatureType.EmployeSign;
                    break;
                default:
                    break;
            }

            return signType;
        }
    }
}
