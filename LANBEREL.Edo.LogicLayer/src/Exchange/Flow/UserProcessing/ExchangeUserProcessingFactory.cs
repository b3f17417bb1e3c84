/*
 * Builds the processors behind each user action on a document exchange: clarification notes,
 * accepting or rejecting a note signature, confirmation, invitations, cancellations and customer
 * titles. Only the clarification path makes a choice. It takes the first document of the first
 * transaction and, for most types, reads its version and KND from the XML through the search
 * engine. From these it picks a create processor and pairs it with a
 * NoteOfClarificationPackageProcessor inside a SequentialExchangeUserProcessor. Every other method
 * hands its arguments and a subset of the stored services to a new processor.
 */
using System;
using System.Linq;
using Edo.Repository.Xml.DocumentContentParsing;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.Repository.Services.PackageFileServices;
using LANBEREL.Edo.Repository.Utility;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Edo;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// Builds the processors for each user action on an exchange. Every dependency is held and
    /// passed through to the processors it creates, so the factory itself keeps no per-exchange
    /// state.
    /// </summary>
    public sealed class ExchangeUserProcessingFactory : IExchangeUserProcessingFactory
    {
        /// <summary>
        /// These seven fields are not readonly but are set only in the constructor; no method here
        /// reassigns them, so every processor built by one factory gets the same service instances.
        /// </summary>
        private IEdoDalFacade _dalFacade;
        /// <summary>
        /// The data facade, variable resources, serialization service and transform factory reach
        /// every processor built here, including each clarification create processor.
        /// </summary>
        private IVariableResources _varResources;
        private ISerializationService _serializationService;
        private IDocumentTransformFactory _docTransformFactory;
        /// <summary>
        /// The package build, packaging and package file services go to every processor except the
        /// clarification create processors, which never receive them.
        /// </summary>
        private IPackageBuildService _packBuildService;
        private IPackagingService _packagingService;
        private IPackageFileFacadeService _packFileService;
        /// <summary>
        /// Used by GetDocParameters to read version and KND, and also forwarded to the note confirm
        /// and customer title processors.
        /// </summary>
        private readonly IEdoSearchParamEngineService _searchParamEngine;
        /// <summary>
        /// Only NoteConfirmProcessor receives this factory.
        /// </summary>
        private readonly IDocumentContentParserFactory _contentParserFactory;
        /// <summary>
        /// Forwarded to the send step and to the note signature, note confirm, cancellation and
        /// customer title processors, but not to the create processors or either invitation
        /// processor.
        /// </summary>
        private readonly IRoleDetector _roleDetector;
        /// <summary>
        /// Only the accept and reject cancellation processors receive this service.
        /// </summary>
        private readonly IDocumentSummaryService _summaryService;
        /// <summary>
        /// Forwarded to every processor this factory builds except the clarification create
        /// processors, including the common one from the default branch.
        /// </summary>
        private readonly ICounterAgentWcfService _contractorsService;
        /// <summary>
        /// Arguments are stored as given, with no null checks, and nothing is built until one of
        /// the Get methods is called.
        /// </summary>
        public ExchangeUserProcessingFactory(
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
            // Each argument is copied into its field; writing some with the this prefix and some
            // without makes no difference.
            _dalFacade = dalFacade;
            _varResources = varResources;
            _serializationService = serializationService;
            _docTransformFactory = docTransformFactory;
            _packBuildService = packBuildService;
            _packagingService = packagingService;
            _packFileService = packFileService;
            this._searchParamEngine = searchParamEngine;
            this._contentParserFactory = contentParserFactory;
            this._roleDetector = roleDetector;
            this._summaryService = summaryService;
            this._contractorsService = contractorsService;
        }
        /// <summary>
        /// rejectionReason reaches only the create processor; the send processor does not receive
        /// it. Worked example: a CorrectPiDocument whose XML gives KND 1115127 and version 5.02
        /// yields CorSellerNoteOfClarificationCreateProcessor followed by the package send step.
        /// </summary>
        public IExchangeUserProcessor GetNoteOfClarificationCreateProcessor(IDocumentExchange docEx,
                                                                            string rejectionReason)
        {
            // Stays null when the document's type matches a case but its KND matches none of the
            // branches inside it. SequentialExchangeUserProcessor then skips the action step and
            // runs only the send step.
            var actionProcessor = default(IExchangeUserProcessor);
            // Set only after the switch. The default branch returns before that point, so its
            // common processor comes back alone, without a send step and without the sequential
            // wrapper.
            var sendProcessor = default(IExchangeUserProcessor);
            // Both stay empty strings for SfDop and for the default branch, which never call
            // GetDocParameters; every other case overwrites them before comparing.
            var version = "";
            var knd = "";
            // Only the first document of the first transaction decides the processor. First()
            // throws on an empty list, so an exchange must already hold at least one related
            // document.
            var doc = 
                docEx.FirstTransaction.RelatedDocuments.First();
            // Only the listed document types have a case. Several processors recur across cases:
            // KND 1115133 maps to CorSeller736ClarificationCreateProcessor under
            // CorrectPiDocument, ActVypPrivatConsumer and InvoiceCorrectionRevision alike.
            switch (doc.Type)
            {
               // For this type the KND is checked first. Only KND 1115101 then consults the
               // version, and only that branch can throw.
               case DocumentType.SfDopSchfActExecutor:
                    // Both version and KND are read from the document XML. The KND picks the
                    // document format, and the version picks the processor for that format.
                    GetDocParameters(doc, out version, out knd);
                    // The KND checks are separate ifs rather than else-ifs. A KND matching none of
                    // them leaves actionProcessor null and throws nothing.
                    if (knd == "1115131")
                    {
                        // The KND 1115131 processor receives doc.Type; the two KND 1115101
                        // processors below do not.
                        actionProcessor =
                            new SFactDOPNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                           _serializationService,
                                                                           _docTransformFactory,
                                                                           rejectionReason, doc.Type);
                    }
                    // Worked example: KND 1115101 with version 5.02 gives
                    // SFact502NoteOfClarificationCreateProcessor, while version 5.03 throws with
                    // 5.03 in the message.
                    if (knd == "1115101")
                    {
                        // Versions are matched as exact strings, so a value such as 5.1, or one
                        // with a trailing space, counts as unsupported and throws.
                        switch (version)
                        {
                            case "5.01":
                                actionProcessor =
                                    new SFactNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                _serializationService,
                                                                                _docTransformFactory, rejectionReason);
                                break;
                            case "5.02":
                                actionProcessor =
                                    new SFact502NoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                _serializationService,
                                                                                _docTransformFactory, rejectionReason);
                                break;
                            // The message appends the raw version string, so an empty or null
                            // version gives a message that ends right after the colon.
                            default:
                                // An unknown version for a matching KND fails the whole call,
                                // unlike an unknown KND, which does not.
                                throw new Exception("Неподдерживаемая версия СФ: " + version);
                        }

                    }
                    break;
                // Three KND values are handled for this type: 1115108 and 1115127 split by
                // version, while 1115133 takes one processor for any version.
                case DocumentType.CorrectPiDocument:
                    GetDocParameters(doc, out version, out knd);
                    // The processors for this KND take no doc.Type argument, unlike those for
                    // 1115127 and 1115133 in the same case.
                    if (knd == "1115108")
                    {
                        switch (version)
                        {
                            // Both version cases build their processor from the same five
                            // arguments; only the class differs.
                            case "5.01":
                                actionProcessor =
                                    new CorSFactNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                   _serializationService,
                                                                                   _docTransformFactory, rejectionReason);
                                break;
                            case "5.02":
                                actionProcessor =
                                    new CorSFact502NoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                   _serializationService,
                                                                                   _docTransformFactory, rejectionReason);
                                break;
                            default:
                                throw new Exception("Неподдерживаемая версия КСФ: " + version);
                        }
                        
                    }
                    // Same version split as in the ActVypPrivatConsumer and
                    // InvoiceCorrectionRevision cases, with the same processors and the same error
                    // message.
                    if (knd == "1115127")
                    {
                        switch (version)
                        {
                            case "5.01":
                                actionProcessor =
                                    new CorSeller501ClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                 _serializationService,
                                                                                 _docTransformFactory, rejectionReason,
                                                                                 doc.Type);
                                break;
                            case "5.02":
                                actionProcessor =
                                    new CorSellerNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                 _serializationService,
                                                                                 _docTransformFactory, rejectionReason,
                                                                                 doc.Type);
                                break;
                            default:
                                throw new Exception("Неподдерживаемая версия корректировочной информации: " + version);
                        }
                    }
                    // This format has a single processor whatever the version, so the version read
                    // above goes unused here.
                    if (knd == "1115133")
                    {
                        // The three KND literals in this case are distinct, so for a single KND
                        // value at most one of the branches runs and the order of the checks does
                        // not matter.
                        actionProcessor =
                            new CorSeller736ClarificationCreateProcessor(_dalFacade, _varResources,
                                                                         _serializationService, 
                                                                         _docTransformFactory, rejectionReason,
                                                                         doc.Type);
                    }
                    break;
               // No path in this case throws: a KND other than 1115131, 1115101 or 1115125 simply
               // leaves actionProcessor null.
               case DocumentType.ErrorDocSchfactTitle:
                    GetDocParameters(doc, out version, out knd);
                    if (knd == "1115131")
                    {
                        // Shares its class with the SfDopSchfActExecutor and SfDop cases, and each
                        // of those cases passes its own doc.Type.
                        actionProcessor =
                            new SFactDOPNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                           _serializationService,
                                                                           _docTransformFactory,
                                                                           rejectionReason,
                                                                           doc.Type);
                    }
                    // Both KND values share one processor, and the version is not checked.
                    if (knd == "1115101" || knd == "1115125")
                    {
                        actionProcessor =
                            new SellerNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                   _serializationService,
                                                                                   _docTransformFactory,
                                                                                   rejectionReason);
                    }
                    break;
                // Handled like InvoiceCorrectionRevision below: KND 1115133 without a version
                // check and 1115127 split by version. CorrectPiDocument accepts the same two plus
                // 1115108.
                case  DocumentType.ActVypPrivatConsumer:
                    GetDocParameters(doc, out version, out knd);
                    if (knd == "1115133")
                    {
                        // This shared class receives doc.Type in each of the three cases that use
                        // it.
                        actionProcessor =
                            new CorSeller736ClarificationCreateProcessor(_dalFacade, _varResources,
                                                                         _serializationService,
                                                                         _docTransformFactory, rejectionReason,
                                                                         doc.Type);
                    }
                    if (knd == "1115127")
                    {
                        switch (version)
                        {
                            case "5.01":
                                actionProcessor =
                                    new CorSeller501ClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                 _serializationService,
                                                                                 _docTransformFactory, rejectionReason,
                                                                                 doc.Type);
                                break;
                            case "5.02":
                                actionProcessor =
                                    new CorSellerNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                 _serializationService,
                                                                                 _docTransformFactory, rejectionReason,
                                                                                 doc.Type);
                                break;
                            default:
                                throw new Exception("Неподдерживаемая версия корректировочной информации: " + version);
                        }
                    }
                    break;
                // Here the choice rests on the version alone. The KND is read but never compared,
                // so any format with version 5.01 or 5.02 is accepted.
                case DocumentType.BailmentExecutor:
                    GetDocParameters(doc, out version, out knd);
                    // Worked example: 5.01 gives BailmentEx501ClarificationCreateProcessor, 5.02
                    // gives BailmentExecutorClarificationCreateProcessor, and any other string,
                    // including an empty one, throws.
                    switch (version)
                    {
                        case "5.01":
                            actionProcessor = new BailmentEx501ClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                          _serializationService,
                                                                                          _docTransformFactory,
                                                                                          rejectionReason);
                            break;
                        case "5.02":
                            actionProcessor = new BailmentExecutorClarificationCreateProcessor(_dalFacade, _varResources,
                                                                           _serializationService,
                                                                           _docTransformFactory,
                                                                           rejectionReason);
                            break;
                        default:
                            throw new Exception("Неподдерживаемая версия накладной: " + version);
                    }
                    break;
                // The choice rests on the version alone, as for BailmentExecutor above.
                case DocumentType.Act:
                    GetDocParameters(doc, out version, out knd);
                    // Same pattern as BailmentExecutor: 5.01 and 5.02 map to their own processors,
                    // and anything else throws with the version in the message.
                    switch (version)
                    {
                        case "5.01":
                            actionProcessor = new JobFlowEx501ClarificstionCreateProcessor(_dalFacade, _varResources,
                                                                                      _serializationService,
                                                                                      _docTransformFactory,
                                                                                      rejectionReason);
                            break;
                        case "5.02":
                            actionProcessor = new JobFlowExecutorClarificationCreateProcessor(_dalFacade, _varResources,
                                                                           _serializationService,
                                                                           _docTransformFactory,
                                                                           rejectionReason);
                            break;
                        default:
                            throw new Exception("Неподдерживаемая версия акта: " + version);
                    }

                    break;
                // The document content is not read for this type, so no version or KND check
                // applies.
                case DocumentType.SfDop:
                   // Same class as for KND 1115131 above, chosen here without opening the content,
                   // so the content stream position is left as it was.
                   actionProcessor =
                            new SFactDOPNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                           _serializationService,
                                                                           _docTransformFactory,
                                                                           rejectionReason,
                                                                           doc.Type);
                    break;
                // Identical to the ActVypPrivatConsumer case: the same two KND checks, processors
                // and messages, with doc.Type passed to each processor.
                case DocumentType.InvoiceCorrectionRevision:
                    GetDocParameters(doc, out version, out knd);
                    if (knd == "1115133")
                    {
                        actionProcessor =
                            new CorSeller736ClarificationCreateProcessor(_dalFacade, _varResources,
                                                                         _serializationService,
                                                                         _docTransformFactory, rejectionReason,
                                                                         doc.Type);
                    }
                    if (knd == "1115127")
                    {
                        switch (version)
                        {
                            case "5.01":
                                actionProcessor =
                                    new CorSeller501ClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                 _serializationService,
                                                                                 _docTransformFactory, rejectionReason,
                                                                                 doc.Type);
                                break;
                            case "5.02":
                                actionProcessor =
                                    new CorSellerNoteOfClarificationCreateProcessor(_dalFacade, _varResources,
                                                                                 _serializationService,
                                                                                 _docTransformFactory, rejectionReason,
                                                                                 doc.Type);
                                break;
                            default:
                                throw new Exception("Неподдерживаемая версия корректировочной информации: " + version);
                        }
                    }
                    break;
                // ToLower uses the current culture before the extension check, so a name such as
                // FILE.XML is treated as XML and refused as well.
                default:
                    // An XML file of a type with no case here is refused with an error. A non-XML
                    // attachment, or one with no name, gets the common processor instead.
                    if (!String.IsNullOrEmpty(doc.OriginalName) && doc.OriginalName.ToLower().EndsWith(".xml"))
                        throw new Exception(Text.ErrNoteOfClarificationProcessorNotDeclaration.SetParams(
                            doc.Type.ToDescription()));
                    else
                        return new CommonNoteOfClarificationCreateProcessor(_dalFacade,
                                                                            _varResources,
                                                                            _serializationService,
                                                                            _docTransformFactory,
                                                                            rejectionReason, doc.Type);
            }

            // The send step always runs after the create step, from the same exchange, and only if
            // the create step did not halt.
            sendProcessor = new NoteOfClarificationPackageProcessor(_packBuildService,
                                                                    _varResources,
                                                                    _dalFacade,
                                                                    _packagingService,
                                                                    _packFileService,
                                                                    _serializationService,
                                                                    _docTransformFactory,
																	_roleDetector,
                                                                    _contractorsService);

            // Each call builds new processors, so separate calls share no processor state; a null
            // actionProcessor is passed into the wrapper as it is.
            return new SequentialExchangeUserProcessor(actionProcessor, sendProcessor);
        }

        /// <summary>
        /// The attachment is bound when the processor is built, so each attachment to accept needs
        /// its own processor from this method.
        /// </summary>
        public IExchangeUserProcessor GetNoteSignAcceptProcessor(IAttachment attachmentToSignAccept)
        {
            // Forwards every service except the search engine, content parser factory and summary
            // service, with the attachment first.
            return new NoteSignAcceptProcessor(attachmentToSignAccept, _packBuildService,
                                               _dalFacade, _varResources,
                                               _packagingService, _packFileService,
                                               _serializationService, _docTransformFactory,
											   _roleDetector, _contractorsService);
        }

        /// <summary>
        /// Takes the reason ahead of the attachment, the reverse of this method's parameter order,
        /// and otherwise forwards the same services as the accept processor.
        /// </summary>
        public IExchangeUserProcessor GetNoteSignRejectProcessor(IAttachment attachmentToSignReject,
                                                                 string rejectionReason)
        {
            return new NoteSignRejectProcessor(rejectionReason, attachmentToSignReject,
                                               _packBuildService,_dalFacade,
                                               _varResources,_packagingService,
                                               _packFileService, _serializationService,
                                               _docTransformFactory, _roleDetector, _contractorsService);
        }

        /// <summary>
        /// Needs no exchange or document up front; it is the only processor here that gets the
        /// content parser factory.
        /// </summary>
        public IExchangeUserProcessor GetNoteConfirmProcessor()
        {
            return new NoteConfirmProcessor(_packBuildService, _varResources,
                                            _dalFacade, _packagingService,
                                            _packFileService, _serializationService,
                                            _docTransformFactory, this._contentParserFactory,
                                            this._roleDetector, this._searchParamEngine, _contractorsService);
        }

        /// <summary>
        /// The accept and reject invitation processors get identical arguments in identical order
        /// and, unlike the note and cancellation processors, no role detector.
        /// </summary>
        public IExchangeUserProcessor GetAcceptInvitationProcessor()
        {
            return new AcceptInvitationProcessor(_packBuildService, _dalFacade, _packagingService,
                _packFileService, _serializationService, _docTransformFactory, _varResources, _contractorsService);
        }

        public IExchangeUserProcessor GetRejectInvitationProcessor()
        {
            return new RejectInvitationProcessor(_packBuildService, _dalFacade, _packagingService,
                _packFileService, _serializationService, _docTransformFactory, _varResources, _contractorsService);
        }

        /// <summary>
        /// The target is typed as IEdoExchangeMember rather than IDocument, unlike in the accept
        /// and reject cancellation methods below.
        /// </summary>
        public IExchangeUserProcessor GetCreateCancellationProcessor(IEdoExchangeMember docToCancellation, string
            cancellationText)
        {
            // The member and the text come first; the services follow in the same order as for the
            // note signature processors.
            return new CreateCancellationProcessor(docToCancellation, cancellationText, _packBuildService, _dalFacade,
                _varResources, _packagingService, _packFileService, _serializationService, _docTransformFactory,
                _roleDetector, _contractorsService);
        }

        /// <summary>
        /// The accept and reject cancellation processors are the only ones given the summary
        /// service; reject also carries the rejection text.
        /// </summary>
        public IExchangeUserProcessor GetAcceptCancellationProcessor(IDocument cancellationDoc)
        {
            return new AcceptCancellationProcessor(cancellationDoc, _packBuildService,
                _dalFacade, _varResources, _packagingService, _packFileService, _serializationService,
                _docTransformFactory, this._roleDetector, this._summaryService, _contractorsService);
        }

        public IExchangeUserProcessor GetRejectCancellationProcessor(IDocument cancellationDoc, string rejectText)
        {
            return new RejectCancellationProcessor(cancellationDoc, rejectText, _packBuildService,
                _dalFacade, _varResources, _packagingService, _packFileService, _serializationService,
                _docTransformFactory, this._roleDetector, _summaryService, _contractorsService);
        }

        /// <summary>
        /// Gets the same services in the same order as GetNoteConfirmProcessor, minus the content
        /// parser factory.
        /// </summary>
        public IExchangeUserProcessor GetTitleCustomerProcessor()
        {
            return new TitleCustomerProcessor(_packBuildService, _varResources,
                                            _dalFacade, _packagingService,
                                            _packFileService, _serializationService,
                                            _docTransformFactory, 
                                            this._roleDetector, this._searchParamEngine, _contractorsService);
        }

        
        /// <summary>
        /// The content stream is rewound before and after reading. The search engine reads from the
        /// current position, and later steps expect to read the content from its start.
        /// </summary>
        private void GetDocParameters(IDocument doc, out string version, out string knd)
        {
            doc.Content.Position = 0;
            // The cast passes a null result through and throws InvalidCastException for any
            // non-string value. A null then matches no KND and falls to the default of every
            // version switch.
            version = (string)_searchParamEngine.GetParamValue(doc.Content, TaxParamNames.VersProg);
            // The stream is not rewound between the two lookups, so only the version lookup is
            // sure to start at position 0.
            knd = (string)_searchParamEngine.GetParamValue(doc.Content, TaxParamNames.Knd);
            doc.Content.Position = 0;
        }

        
    }


}
