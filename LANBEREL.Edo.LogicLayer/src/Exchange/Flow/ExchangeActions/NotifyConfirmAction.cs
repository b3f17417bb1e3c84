/*
 * Answers an incoming exchange package with a signed confirmation notice. Execute pulls its
 * services from the action environment and finds the target exchange. For each document group it
 * then picks or creates the matching transaction and marks it delivered. It builds the notice
 * through the subclass's CreateDocument and renames it through TransformDocument. It then packs
 * the notice into a new output package and signs it with the company CEO certificate. Subclasses
 * supply the notice body and the customer-id naming parameter, and may override grouping, package
 * participants and the CanExecute guard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.Repository.Utility;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;
using LANBEREL.Utility.Transforms;
using LANBEREL.Utility.Crypto.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using global::Edo.Repository.Xml.Format.IZVPOL;
    using Enums = LANBEREL.Edo.Repository.Enums;
    using Entities = LANBEREL.Edo.DAL.Entities;
    using global::Edo.Repository.Xml.DocumentContentParsing;

    public abstract class NotifyConfirmAction : ProcessAction
    {
        /// <summary>
        /// Services are read from the context on every Execute call, so they are only valid during
        /// and after Execute, not at construction.
        /// </summary>
        protected IEdoDalFacade _dalFacade;
        protected IRepository<IDocument, IDocumentBuilder> _docRep;
        protected IRepository<IConnection, IConnectionBuilder> _connRep;
        protected IDocumentExchangeRepository _exchangeRep;
        protected IPackageFileFacadeService _packFileService;
        protected IDocumentTransformFactory _documentTransformFactory;
        protected IEdoSettingsService _edoSettingsService;
        protected ISerializationService _serializationService;
        protected IEdoSearchParamEngineService _searchParamService;
        protected IWcfFactory _wcfFactory;
        protected IDocumentContentParserFactory _contentParserFactory;

        /// <summary>
        /// Per-run target state shared by the helpers below: the connection and exchange are
        /// resolved in Execute after CanExecute, and helpers such as ContractorRole and
        /// GetLegalInfoToNote rely on them being set.
        /// </summary>
        protected IConnection _targetConn;
        protected IMessage _targetMessage;
        protected IDocumentExchange _targetExchange;

        /// <summary>
        /// Kept so that helpers called later (ContractorRole, GetMainDocSignsContent) can reach the
        /// environment and input package without a parameter.
        /// </summary>
        protected ActionContext Context;

        /// <summary>
        /// The returned document must carry a Content stream, because Execute rewinds it, copies it
        /// into the package, signs it and attaches the signature to it.
        /// </summary>
        protected abstract IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName,
            IDocExTransaction transaction);
        /// <summary>
        /// Called by TransformDocument after Identifier, CreateDate and Guid are already in the
        /// dictionary, so adding one of those keys again with Dictionary.Add would throw.
        /// </summary>
        protected abstract void AddCustomerIdTo(Dictionary<FormNameCreateParams, object> nameParams);

        public override void Execute(ActionContext context)
        {
            Context = context;

            _dalFacade = context.Environment.GetData<IEdoDalFacade>(ExchangeActionsContextParams.DalFacade.ToStringValue());
            _docRep = _dalFacade.Repositories.DocumentRepository;
            _connRep = _dalFacade.Repositories.ConnectionRepository;
            _exchangeRep = _dalFacade.Repositories.DocumentExchangeRepository;
            _serializationService = context.Environment.GetData<ISerializationService>(ExchangeActionsContextParams.SerializationService.ToStringValue());
            _packFileService = context.Environment.GetData<IPackageFileFacadeService>(ExchangeActionsContextParams.PackageFileFacadeService.ToStringValue());
            _documentTransformFactory = context.Environment.GetData<IDocumentTransformFactory>(ExchangeActionsContextParams.DocumentTransformFactory.ToStringValue());
            _edoSettingsService = context.Environment.GetData<IEdoSettingsService>(ExchangeActionsContextParams.EDOSettingsService.ToStringValue());
            _searchParamService = context.Environment.GetData<IEdoSearchParamEngineService>(ExchangeActionsContextParams.SearchParamService.ToStringValue());
            _wcfFactory = context.Environment.GetData<IWcfFactory>(ExchangeActionsContextParams.WcfFactory.ToStringValue());
            _contentParserFactory = Context.Environment.GetData<IDocumentContentParserFactory>(ExchangeActionsContextParams.ContentParserFactory.ToStringValue());

            var exchangeFactory = context.Environment.GetData<IDocExFactory>(ExchangeActionsContextParams.ExchangeFactory.ToStringValue());
            var packageBuilderService =
                context.Environment.GetData<IPackageBuildService>(ExchangeActionsContextParams.PackBuildService.ToStringValue());
            // CanExecute runs before _targetConn and _targetExchange are read, so an override can
            // use the services above but not the target connection or exchange; returning false
            // cancels the action with no output.
            if (!(CanExecute()))
            {
                context.CancelAction = true;
                return;
            }

            _targetConn = context.Environment.GetData<Entities.IConnection>(ExchangeActionsContextParams.Connection.ToStringValue());
            _targetExchange =
                context.Environment.GetData<Entities.IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.
                    ToStringValue());

            // When the environment carries no exchange, it is looked up by the connection
            // identifier plus the incoming package's exchange GUID, and the first match is used.
            if (_targetExchange.IsNull())
            {
                var exchangeParam = new EdoExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers =
                        new List<string>() { _targetConn.Identifier.ToString() },
                    ExchangeGuids = new List<string>() { context.InputBuilder.PackageDescription.ExchangeGuid }
                };

                _targetExchange = _exchangeRep.Query(exchangeParam).FirstOrDefault();
            }

            // Both type values are parsed from strings: the transaction type from the package
            // rule's string value, the exchange type from the package description's description
            // text.
            Enums.TransactionType newTransType = context.Environment.PackageRule.TransactionType.FromStringValue<Enums.TransactionType>();
            
            Enums.DocumentExchangeType exchType = context.InputBuilder.PackageDescription.ExchangeType.FromDescription<Enums.DocumentExchangeType>();
            IPackage inputPackage = context.InputBuilder.GetResult();
            ICollection<Entities.IDocument> createdDocuments = new List<Entities.IDocument>();

            // With the default GetDocsGroups there is exactly one group holding every document, so
            // one response package is produced; overrides can split the input into several groups,
            // each answered separately.
            foreach (var docGroup in GetDocsGroups(context.InputBuilder.PackageDescription))
            {
                // The transaction is matched on both its type and the rule's transaction code as
                // serial number.
                var transaction =
                    _targetExchange.RelatedTransactions.FirstOrDefault(
                        t =>
                        t.Type == newTransType &&
                         t.SerialNumber == context.Environment.PackageRule.TransactionCode);

                // An existing transaction is reused only while it is Awaiting; if it is missing or
                // in any other status, the exchange creator (built as non-output) is asked to add
                // a fresh transaction of the new type.
                if (transaction.IsNull() || transaction.Status != TransactionStatus.Awaiting)
                {
                    var creatorParams = new Dictionary<ExchangeCreateParam, object>{
						{ExchangeCreateParam.IsOutput, false}
					};
                    var exchangeCreator = exchangeFactory.GetDocExchangeCreator(_targetExchange.Type, _targetConn,
                                                                                creatorParams);
                    if (exchangeCreator is IWithUpdateTransactionsCreator)
                    {
                        transaction =
                            ((IWithUpdateTransactionsCreator) exchangeCreator).UpdateTransactions(_targetExchange,
                                                                                                  newTransType);                        
                    }
                    else
                    {
                        throw new Exception(String.Format(
                            "В ДО отсутствует транзакция {0} и обработчик не поддерживает ее добавление",
                            newTransType));
                    }
                }

                // The chosen or newly added transaction is marked Delivered before the notice is
                // built.
                transaction.Status = TransactionStatus.Delivered;

                // A one-document group uses that document whatever its type; with several
                // documents the first whose type is listed in the transaction rule's MainDocuments
                // is taken, e.g. a group of an invoice plus an attachment picks the invoice when
                // only the invoice type is listed.
                var packageDocInfo = docGroup.Count() == 1 ? docGroup.Single() : docGroup.FirstOrDefault(d => context.Environment.TransactionRule.MainDocuments.Contains(d.DocumentType));

                if (packageDocInfo == null)
                {
                    throw new Exception("В пакете не найден главный документ");
                }
                byte[] mainDocContent = inputPackage.GetFile(packageDocInfo.File.Name).ContentAsArray;

                // The notice is created from the main document's bytes and original name, then
                // passed through the naming/body transform, which may return a new document
                // instance.
                var responseDoc = CreateDocument(mainDocContent, packageDocInfo.OriginalFileName, transaction);
                responseDoc = TransformDocument(responseDoc);
                
                // A fresh builder is chosen by exchange type, and the identifying fields of the
                // input package are copied so the response belongs to the same exchange, group and
                // transaction.
                var responsePackageBuilder = packageBuilderService.GetBuilderBy(exchType).CreateNew();
                
                responsePackageBuilder.PackageDescription.ExchangeType =
                    context.InputBuilder.PackageDescription.ExchangeType;
                responsePackageBuilder.PackageDescription.ExchangeGuid =
                    context.InputBuilder.PackageDescription.ExchangeGuid;
                responsePackageBuilder.PackageDescription.ExchangeTypeCode =
                    context.InputBuilder.PackageDescription.ExchangeTypeCode;
                responsePackageBuilder.PackageDescription.GroupExchangeIdentifier =
                    context.InputBuilder.PackageDescription.GroupExchangeIdentifier;
                responsePackageBuilder.PackageDescription.TransactionCode = context.Environment.PackageRule.TransactionCode;
                responsePackageBuilder.PackageDescription.TransactionType = context.Environment.PackageRule.TransactionType;

                // Participants and main-document code are set here; the base version asks the info
                // service for the specop identifier as recipient.
                ConfigureOutPackage(responsePackageBuilder);

                // The content stream is rewound before each read because earlier writes or reads
                // may have left it at the end.
                responseDoc.Content.Position = 0;
                // AddFile returns a pair: First is the package file (its Name is reused for
                // signing), Second is the document description filled in below.
                var docFile = responsePackageBuilder.AddFile(responseDoc.Content.ReadAllBytes(), true, false);
                docFile.Second.DocumentTypeCode = (int) Enums.DocumentType.NoteConfirm;
                docFile.Second.ContentType = Enums.ContentType.WithoutBodyAndWithSign;
                docFile.Second.OriginalFileName = responseDoc.OriginalName;
				

                // Links the notice to the main document it confirms, and the package-assigned GUID
                // is stored back on the notice as its in-package id.
                docFile.Second.TopDocumentIdentifier = packageDocInfo.Guid;
                responseDoc.InPackageId = new Guid(docFile.Second.Guid);
                responseDoc.Content.Position = 0;
                // A detached signature over the notice content is produced with the connection
                // company's CEO certificate and wrapped as a new package file under a freshly
                // generated name.
                var signFile = _packFileService.CreateSignatureFile(_packFileService.NewPackageFileName(),
                                                                    responseDoc.Content,
                                                                    _targetConn.Company.CeoCertificate,
                                                                    _packFileService.CreatePackageFile(
                                                                        docFile.First.Name, responseDoc.Content));

                // The same signature bytes are recorded on the notice document against the CEO
                // certificate thumbprint, and then verified so the stored record carries the check
                // result.
                var signInfo = responseDoc.AddSignature(signFile.ContentAsStream, _targetConn.Company.CeoCertificateThumbprint);
                signInfo.Type = SignatureType.Default;
                responseDoc.Content.Position = 0;
                var validationResult = _packFileService.VerifySign(signFile);

                signInfo.CheckDate = DateTime.Now;
                // Only Success and Error are handled; any other status leaves IsCorrect and
                // ReasonIncorrect as AddSignature set them.
                switch (validationResult.Status)
                {
                    case Enums.SignatureValidationResult.Success:
                        signInfo.IsCorrect = true;
                        signInfo.ReasonIncorrect = String.Empty;
                        break;

                    case Enums.SignatureValidationResult.Error:
                        signInfo.IsCorrect = false;
                        // The fold prepends each error, so errors a, b, c become "c ; b ; a".
                        signInfo.ReasonIncorrect =
                            validationResult.Errors.Aggregate((acc, e) => e + " ; " + acc);
                        break;
                }

                // Registers the signature file in the output package against the notice, under the
                // CEO signer role.
                responsePackageBuilder.AddSignature(docFile.Second, signFile, Enums.SignerRole.CEO);

                createdDocuments.Add(responseDoc);
                context.OutputBuilders.Add(responsePackageBuilder);
            }

            // The exchange (possibly found by the query above) and all created notices are
            // published to the environment for actions that run after this one.
            context.Environment.PutData(ExchangeActionsContextParams.TargetExchange.ToStringValue(), _targetExchange);
            context.Environment.PutData(ExchangeActionsContextParams.OutDocumentsList.ToStringValue(), createdDocuments);
        }

        /// <summary>
        /// Builds naming parameters (abonent identifier, UTC creation time, a new GUID, plus the
        /// subclass's customer id) and asks the transform factory for a rename and
        /// identifier-update transform; when the factory yields no transform, the document is
        /// returned unchanged.
        /// </summary>
        private IDocument TransformDocument(IDocument doc)
        {
            var transformParams = new Dictionary<FormNameCreateParams, object>
				{
					{FormNameCreateParams.Identifier, _targetConn.AbonentIdentifier},
					{FormNameCreateParams.CreateDate, DateTime.UtcNow},
					{FormNameCreateParams.Guid, Guid.NewGuid()}				
				};

            AddCustomerIdTo(transformParams);
            
            var factory = _documentTransformFactory.ForDocument(doc)
                            .UpdateName(transformParams)
                            .UpdateBody(UpdateDocBodyMode.IndifierUpdate);
            var transform = factory.GetResult();

            return transform.IsNotNull() ? transform.Transform(doc) : doc;
        }

        /// <summary>
        /// Default grouping: a single group containing all documents of the package description.
        /// </summary>
        protected virtual IEnumerable<IEnumerable<IPackageDocumentInfo>> GetDocsGroups(
            IPackageDescription packageDescription)
        {
            return new[] { packageDescription.Documents };
        }

        /// <summary>
        /// Opens an info-service proxy from the configured primary and alternative host/port pairs,
        /// and disposes it after the call. The connection's abonent becomes the sender, the
        /// server's specop identifier becomes the recipient, and the main-document code is set to
        /// the notice type.
        /// </summary>
        protected virtual void ConfigureOutPackage(INewPackageBuilder outputBuilder)
        {
            using (var InfoServiceProxy = _wcfFactory.CreateInfoServiceProxy(
                _edoSettingsService.EDOServerHost, _edoSettingsService.EDOServerPort, _edoSettingsService.EDOServerAlternativeHost, _edoSettingsService.EDOServerAlternativePort))
            {
                PostServerInfo postInfo = InfoServiceProxy.Proxy.GetSelfPostServerInfo();
                outputBuilder.SetupParticipants(
                    Enums.ParticipantRole.Sender, _targetConn.AbonentIdentifier,
                    Enums.ParticipantRole.Recipient, postInfo.EDOSpecopIdentifier);

                outputBuilder.SetupMainDocCode((int)Enums.DocumentType.NoteConfirm);
            }
        }

        /// <summary>
        /// Default guard allows every run.
        /// </summary>
        protected virtual bool CanExecute()
        {
            return true;
        }

        /// <summary>
        /// A company whose taxpayer type is Organization becomes a ЮЛТип with INN, a KPP checked
        /// through ConnectionHelper, and the full name. Any other type becomes a ФЛТип with INN and
        /// first, last and middle names. The result is typed object because callers assign it to a
        /// field that accepts either.
        /// </summary>
        protected virtual object GetLegalInfoToNote(IConnection conn)
        {
            return conn.Company.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization
                ? (object)new ЮЛТип
                    {
                        ИННЮЛ = conn.Company.InnString,
                        КПП = ConnectionHelper.GetKppWithCheck(conn),
                        НаимОрг = conn.Company.CompanyFullName
                    }
                : new ФЛТип
                    {
                        ИННФЛ = conn.Company.InnString,
                        ФИО = new ФИОТип
                            {
                                Имя = conn.Company.FirstName,
                                Фамилия = conn.Company.LastName,
                                Отчество = conn.Company.MiddleName
                            }
                    };
        }

        /// <summary>
        /// A counterparty of LawType.Legal is described by INN, KPP and organization name; any
        /// other law type is described as a person by INN and full name.
        /// </summary>
        internal static object GetLegalInfoToNote(ILegalInfo party)
        {
            // Same selection as the connection-based overload, but driven by the party's LawType
            // and taking KPP as given without a check.
            return party.PartyLawType == LawType.Legal
                ? (object)new ЮЛТип
                    {
                        ИННЮЛ = party.Inn,
                        КПП = party.Kpp,
                        НаимОрг = party.OrganizationName
                    }
                : new ФЛТип
                    {
                        ИННФЛ = party.Inn,
                        ФИО = new ФИОТип
                            {
                                Имя = party.FirstName,
                                Фамилия = party.LastName,
                                Отчество = party.MiddleName
                            }
                    };
        }

        /// <summary>
        /// Resolves the role detector from the environment on every read and asks it for the role
        /// against the current target exchange, so it needs Execute to have set Context and
        /// _targetExchange.
        /// </summary>
        protected Enums.ParticipantRole ContractorRole
        {
            get
            {
                return Context.Environment.GetData<IRoleDetector>(ExchangeActionsContextParams.RoleDetector.ToStringValue())
                    .GetContractorRole(_targetExchange);
            }
        }

        /// <summary>
        /// Returns the Base64 text of each signature file attached to the first main-type document
        /// of the incoming package, read from the input package by signature file name.
        /// </summary>
        protected string[] GetMainDocSignsContent()
        {
            IPackage inputPackage = Context.InputBuilder.GetResult();
            var result = Context.InputBuilder.PackageDescription
                .AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments)
                .Signatures.Select(s =>
                                   Convert.ToBase64String(inputPackage[s.Name].ContentAsArray))
                .ToArray();

            // When that document has no signatures, a one-element array with an empty string is
            // returned instead of an empty array.
            return result.Any() ? result : new[] { String.Empty };
        }

        /// <summary>
        /// Builds the notice signer from the certificate subject's position and name parts; the Try
        /// methods' results are not checked, so whatever the out parameters hold is used as is.
        /// </summary>
        protected ФайлДокументПодписант GetIzvSignerInfo(X509Certificate2 cert)
        {
            string pos;
            cert.TryGetPositionFromSubject(out pos);
            string fam, name, otch;
            cert.TryGetNamesFromSubject(out fam, out name, out otch);

            return new ФайлДокументПодписант { ФИО = new ФИОТип { Имя = name, Отчество = otch, Фамилия = fam }, Должность = pos };
        }
    }
    /// <summary>
    /// Abonent-side notice: its CreateDocument builds the notice XML itself, and its
    /// ConfigureOutPackage addresses the package to the counterparty instead of the specop.
    /// </summary>
    public abstract class NotifySignAction : NotifyAbonentAction
    {
        /// <summary>
        /// Supplies the received file name written into the notice, derived from the main
        /// document's bytes.
        /// </summary>
        protected abstract string GetMainDocumentName(byte[] mainDocContent);

        protected override IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName,
            IDocExTransaction transaction)
        {
            // Creates and persists-configures an empty-named notice document of type NoteConfirm
            // dated now in UTC, tied to the target connection, the exchange's contracting party
            // and the given transaction; its Name becomes the notice file identifier below.
            IDocument notificationDoc = _docRep.CreateNew().Configure(string.Empty,
                string.Empty,
                string.Empty,
                DateTime.UtcNow,
                Enums.DocumentType.NoteConfirm).
                AssociateWithConnection(_targetConn).
                AssociateWithContractingParty(_targetExchange.TargetContractingParty).
                AssociateWithTransaction(transaction).
                Done();

            var varRes = Context.Environment.GetData<LANBEREL.Repository.IVariableResources>(ExchangeActionsContextParams.VarResources.ToStringValue());
            // The notice lists the connection's own abonent both as the participant and as the
            // sender of the document, with the same legal-info block for both.
            var izvFile = new Файл
            {
                ВерсПрог = varRes.ProductVersion,
                ИдФайл = notificationDoc.Name,
                Документ = new ФайлДокумент
                {
                    УчастЭДО = new ФайлДокументУчастЭДО
                    {
                        ИдУчастЭДО = _targetConn.AbonentIdentifier,
                        Item = GetLegalInfoToNote(_targetConn)
                    },
                    СвИзвПолуч = new ФайлДокументСвИзвПолуч
                    {
                        ВремяПол = DateTime.Now.ToString("HH.mm.ss"),
                        ДатаПол = DateTime.Now.ToString("dd.MM.yyyy"),
                        СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл
                        {
                            ИмяПостФайла = GetMainDocumentName(mainDocContent),
                            ЭЦППолФайл = GetMainDocSignsContent()
                        }
                    },
                    ОтпрДок = new ФайлДокументОтпрДок
                    {
                        ИдУчастЭДО = _targetConn.AbonentIdentifier,
                        Item = GetLegalInfoToNote(_targetConn)
                    },
                    Подписант = GetIzvSignerInfo(_targetConn.Company.CeoCertificate)
                }
            };

            // Serialized in Windows-1251, then the notice content is cleared before the bytes are
            // written so no earlier content remains.
            using (var izvFileStream = _serializationService.Serialize(izvFile, Encodings.Windows1251))
            {
                notificationDoc.ClearContent();
                notificationDoc.Content.WriteData(izvFileStream.ReadAllBytes());
            }

            return notificationDoc;
        }

        /// <summary>
        /// Sends from the connection's abonent to the exchange's contracting party, whose role
        /// comes from the role detector rather than a fixed Recipient role.
        /// </summary>
        protected override void ConfigureOutPackage(INewPackageBuilder outputBuilder)
        {
            string targetAbonent = _targetConn.AbonentIdentifier;
            string selfAbonent = _targetExchange.TargetContractingParty.AbonentIdentifier;

            outputBuilder.SetupParticipants(
                Enums.ParticipantRole.Sender, targetAbonent,
                ContractorRole, selfAbonent);

            outputBuilder.SetupMainDocCode((int)Enums.DocumentType.NoteConfirm);
        }
    }

    /// <summary>
    /// Specop-bound notice: keeps the base package addressing and only adds the specop identifier
    /// to the naming parameters.
    /// </summary>
    public abstract class NotifySpecopAction : NotifyConfirmAction
    {
        protected override void AddCustomerIdTo(Dictionary<FormNameCreateParams, object> nameParams)
        {
            // Opens its own info-service proxy, separate from the one in ConfigureOutPackage, so
            // each response makes two server info calls.
            using (var InfoServiceProxy = _wcfFactory.CreateInfoServiceProxy(_edoSettingsService.EDOServerHost, _edoSettingsService.EDOServerPort, _edoSettingsService.EDOServerAlternativeHost, _edoSettingsService.EDOServerAlternativePort))
            {
                PostServerInfo postInfo = InfoServiceProxy.Proxy.GetSelfPostServerInfo();
                nameParams.Add(FormNameCreateParams.PeerInnSendTemplate, postInfo.EDOSpecopIdentifier);
            }
        }
    }
}
