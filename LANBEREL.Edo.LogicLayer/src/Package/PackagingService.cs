/*
 * Serves as the entry point for building outgoing packages and processing incoming messages.
 * GetPackager picks a pack manager by exchange type and gives it a builder from
 * IPackageBuildService. PackageToMessage writes a built package into a message: it copies
 * identifiers from the package description, stores the zip bytes, sets the file name and subject,
 * and stores the serialized MIME form. ProcessMessage hands each message to a new
 * ClientDispatcher, passing along the injected services and this service itself. Apart from the
 * dependencies set in the constructor, the class holds no state.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using TORDALOR.Net.MIME;
using global::Edo.Repository.Xml.DocumentContentParsing;
using LANBEREL.Edo.Repository;
using IPackage = LANBEREL.Edo.Repository.Package.IPackage;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Services;

namespace LANBEREL.Edo.LogicLayer.Package
{
    ///<summary> Сервис упаковки (распаковки) сообщений ЭДО </summary>
    public class PackagingService : IPackagingService
    {
        #region Fields

        /// <summary>
        /// All dependencies are readonly and set once in the constructor; most of them are only
        /// passed on to pack managers or the dispatcher.
        /// </summary>
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IPackageFileFacadeService _packFileFacade;
        private readonly IPackageService<IPackageValidationResult> _packageService;
        private readonly IPackageBuildService _packBuildSvc;
        private readonly IExchangeFlowService _exchangeFlowService;
        private readonly global::Edo.Repository.Xml.DocumentContentParsing.IDocumentContentParserFactory _contentParserFactory;
        private readonly ISerializationService _serializeService;
        private readonly IDocumentTransformFactory _docTransformFactory;
        private readonly IDocExFactory _exchangeFactory;
        private readonly IEdoSettingsService _settingsService;
        private readonly IVariableResources _varResources;
        private readonly IEdoReportingStatisticRepository _reportingStatistic;
        private readonly IEdoSearchParamEngineService _searchParamService;
        private readonly IWcfFactory _wcfFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRoleDetector _roleDetector;
        private readonly ICryptoService _cryptoService;
        private readonly IWindowsIdentifyService _identityService;
        private readonly ICertificateInstaller _certInstaller;
        private readonly IDocumentSummaryService _summaryService;

        #endregion

        #region CTORs

        ///<summary> Инициализация класса, создание           
        /// экземпляра <see cref="PackagingService"/>  </summary>
        public PackagingService(IEdoDalFacade dalFacade,
            IPackageFileFacadeService packFileFacade,
            IPackageService<IPackageValidationResult> packageSvc,
            IPackageBuildService packBuildSvc,
            IExchangeFlowService exchangeFlowService,
            ISerializationService serializeService,
            IDocumentTransformFactory docTransformFactory,
            IDocExFactory docExFactory,
            IEdoSettingsService settingsService,
            IVariableResources varResources,
            IEdoUoWService uowService,
            IEdoReportingStatisticRepository reportingStatistic,
            IEdoSearchParamEngineService searchParamService,
            IWcfFactory wcfFactory,
            IDocumentContentParserFactory contentParserFactory,
            IEventAggregator eventAggregator,
            IRoleDetector roleDetector,
            ICryptoService cryptoService,
            IWindowsIdentifyService identityService,
            ICertificateInstaller certInstaller,
            IDocumentSummaryService summaryService)
        {
            // The null checks leave out reportingStatistic and eventAggregator, so those two are
            // stored and passed on even when null.
            dalFacade.ThrowIfNull();
            varResources.ThrowIfNull();
            packFileFacade.ThrowIfNull();
            packageSvc.ThrowIfNull();
            packBuildSvc.ThrowIfNull();
            exchangeFlowService.ThrowIfNull();
            serializeService.ThrowIfNull();
            settingsService.ThrowIfNull();
            docExFactory.ThrowIfNull();
            uowService.ThrowIfNull();
            docTransformFactory.ThrowIfNull();
            searchParamService.ThrowIfNull();
            wcfFactory.ThrowIfNull();
            contentParserFactory.ThrowIfNull();
            roleDetector.ThrowIfNull();
            cryptoService.ThrowIfNull();
            identityService.ThrowIfNull();
            certInstaller.ThrowIfNull();
            summaryService.ThrowIfNull();


            _dalFacade = dalFacade;
            _packFileFacade = packFileFacade;
            _packageService = packageSvc;
            _packBuildSvc = packBuildSvc;
            _exchangeFlowService = exchangeFlowService;
            _serializeService = serializeService;
            _docTransformFactory = docTransformFactory;
            _exchangeFactory = docExFactory;
            _settingsService = settingsService;
            _varResources = varResources;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _searchParamService = searchParamService;
            _wcfFactory = wcfFactory;
            _contentParserFactory = contentParserFactory;
            _eventAggregator = eventAggregator;
            _roleDetector = roleDetector;
            _cryptoService = cryptoService;
            _identityService = identityService;
            _certInstaller = certInstaller;
            _summaryService = summaryService;
        }

        #endregion

        #region Methods

        ///<inheritdoc cref="IPackagingService.GetPackager"/>
        public IPackBuildManager GetPackager(IDocumentExchange docEx)
        {
            // The builder is fetched before the switch, so it is requested even for exchange types
            // that end up with no manager.
            var builder = _packBuildSvc.GetBuilderBy(docEx.Type);
            switch (docEx.Type)
            {
                // Each case maps one exchange type to its manager. Only LetterPackManager also
                // receives the role detector.
                case DocumentExchangeType.CommercialInvoice:
                    return new InvoicePackManager(builder, _dalFacade, _varResources, _eventAggregator);
                case DocumentExchangeType.Letter:
                    return new LetterPackManager(builder, _dalFacade, _varResources, _eventAggregator, _roleDetector);
                case DocumentExchangeType.Invitation:
                    return new InvitationPackManager(builder, _dalFacade, _varResources, _eventAggregator);
                case DocumentExchangeType.OuterCommercialInvoice:
                    return new OuterInvoicePackManager(builder, _dalFacade, _varResources, _eventAggregator);
                case DocumentExchangeType.OuterTorg:
                    return new OuterTorgPackManager(builder, _dalFacade, _varResources, _eventAggregator);
                // Callers get null for any other exchange type and must handle it.
                default:
                    return null;
            }
        }

        ///<inheritdoc cref="IPackagingService.PackageToMessage"/>
        public void PackageToMessage(IPackage package, IMessage message)
        {
            // Reads the package description from the package's description file; its identifiers
            // and types drive the rest of the method.
            var desc = _packFileFacade.To<IPackageDescription>(package.GetDescriptionFile());

            message.XMessageID = desc.ExchangeGuid;
            // message.Identifier is set only for a non-empty identifier; otherwise it keeps its
            // current value. new Guid throws FormatException if the string is not a Guid.
            if (!string.IsNullOrEmpty(desc.Identifier))
            {
                message.Identifier = new Guid(desc.Identifier);
            }

            // This stream exists only inside the block, so the MIME entity that uses it is
            // serialized before the block ends.
            using (var packStream = new System.IO.MemoryStream())
            {
                _packageService.Write(package, packStream);

                // Rewinds after writing so that ReadAllBytes reads the whole package.
                packStream.Flush();
                packStream.Seek(0, System.IO.SeekOrigin.Begin);

                // ZipContent receives the raw package bytes.
                message.ZipContent.WriteData(packStream.ReadAllBytes());

                // Rewinds again so the MIME entity reads its data stream from the start, wherever
                // the previous read left the position.
                packStream.Seek(0, System.IO.SeekOrigin.Begin);

                // The file name is derived from the description and the package's main document
                // type code.
                message.ContentDispositionFileName = _packageService.CreatePackageFileName(desc, package.MainDocumentTypeCode);
                // The subject has the form "ЭДО:1.0-<main document type>-<transaction type>".
                message.Subject = string.Format("{0}-{1}-{2}", "ЭДО:1.0", desc.GetMainDocument().DocumentType, desc.TransactionType);
                var mime = message.ToMime();

                mime.MainEntity.DataStream = packStream;
                // Rounds the length down to a multiple of 4 and adds 4. For example, a length of
                // 10 gives 10 - 2 + 4 = 12, and a length of 8 gives 8 - 0 + 4 = 12, so the value
                // is always greater than the actual length.
                mime.MainEntity.ContentLength = packStream.Length - (packStream.Length % 4) + 4;

                using (var mineStream = new System.IO.MemoryStream())
                {
                    // Serializes the whole MIME message and stores its bytes in MimeContent.
                    mime.ToStream(mineStream);
                    message.MimeContent.WriteData(mineStream.ReadAllBytes());
                }

                mime.MainEntity.XTypeInfo = desc.TransactionCodeString;
            }
        }

        ///<inheritdoc cref="IPackagingService.ProcessMessage"/>
        public ContentType ProcessMessage(IMessage message)
        {
            // Uses a no-op action when the caller has nothing to run before the response.
            return ProcessMessage(message, () => { });
        }

        ///<inheritdoc cref="IPackagingService.ProcessMessage"/>
        public ContentType ProcessMessage(IMessage message, Action actionBeforeResponce)
        {
            // A new dispatcher is created for each message. It receives this instance so it can
            // call back into the packaging service, along with actionBeforeResponce.
            var dispatcher = new ClientDispatcher(_packBuildSvc, _packageService, _dalFacade, _packFileFacade,
                _exchangeFlowService, this, _serializeService, _docTransformFactory, _exchangeFactory, _settingsService, _varResources, _uowService,
                _reportingStatistic, _searchParamService, _wcfFactory, actionBeforeResponce, _contentParserFactory,
                _eventAggregator, _roleDetector, _cryptoService, _identityService, _certInstaller, _summaryService);

            // Returns the ContentType that the dispatcher produces for the message.
            return dispatcher.Dispatch(message);
        }

        #endregion
    }
}
