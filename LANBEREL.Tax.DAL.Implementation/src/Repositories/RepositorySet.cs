/*
 * Builds the tax data repositories. Each property read returns a new repository that is given a
 * delegate. Given a data-context accessor, the delegate assembles that repository's chain of
 * mappers. The route mapper is built first and passed into a ConnectionMapper. That connection
 * mapper then feeds the message, transfer, report and document mappers. The _useFileStore flag is
 * fixed in the constructor and decides, per chain, whether file-store or database mappers are
 * built. The class holds only readonly fields and caches nothing, so every chain is rebuilt on
 * each call.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Builders;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Mappers;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Repository;

namespace LANBEREL.Tax.DAL.Implementation.Repositories
{
    internal class RepositorySet : IRepositorySet
    {
        #region Fields

        #region Instance

        protected readonly IVariableResources _variableResources;
        protected readonly IApplicationSettingsService _settingsSvc;
        private readonly IApplicationDataState _appState;
        protected readonly bool _useFileStore;
        private readonly string _storageFolderPath;
        private readonly ILoggerFacade _logger;
        #endregion

        #endregion

        #region Constructor

        public RepositorySet(IVariableResources variableResources, IApplicationSettingsService settingsSvc,
            IApplicationDataState appState, ILoggerFacade logger, bool? useFileStore = null, string storageFolderPath = null)
        {
            _variableResources = variableResources;
            _settingsSvc = settingsSvc;
            // An explicit argument wins over configuration. For example, passing false gives
            // database mappers even when "inf:UseFileStore" is true. The setting is read only when
            // the argument is null, and only once, here.
            _useFileStore = useFileStore ?? settingsSvc.GetSetting<bool>("inf:UseFileStore");
            _appState = appState;
            _logger = logger;
            // A null folder path makes every path builder take its location from the settings
            // service instead.
            _storageFolderPath = storageFolderPath;
        }

        #endregion

        #region ConnectionRepository

        public IConnectionRepository ConnectionRepository
        {
            get
            {
                // No caching: two reads of this property give two separate repositories, each with
                // its own delegate.
                return new ConnectionRepository(
                    new GetMapperDelegate<TaxDataContext, IConnection, Content.DataContext.Connection>(
                        dataContextAccessor =>
                        {
                            // The context is fetched once and shared by the mappers built in this
                            // call. The route mapper gets the accessor itself rather than this
                            // instance.
                            TaxDataContext dataContext = dataContextAccessor();

                            return new ConnectionMapper(GetRouteMapper(dataContextAccessor), _appState, dataContext);
                        }), _appState);
            }
        }

        #endregion

        #region DocumentRepository

        public IDocumentRepository DocumentRepository
        {
            get
            {
                return new DocumentRepository(
                    new GetMapperDelegate<TaxDataContext, IDocument, Content.DataContext.Document>(
                        dataContextAccessor =>
                        {
                            TaxDataContext dataContext = dataContextAccessor();
                            // This single route mapper is handed both to the connection mapper and
                            // to the document mapper, so both resolve routes through the same
                            // object.
                            IRepositoryMapper<ITaxRoute, TaxRoute> taxRouteMapper = GetRouteMapper(dataContextAccessor);

                            var taxMapper = new TaxMapper(dataContext);

                            var connRepo = new ConnectionMapper(taxRouteMapper, _appState, dataContext);

                            // In file-store mode, one path builder is shared by the signature,
                            // attachment, message and document mappers. That way all four locate
                            // files from the same root.
                            if (_useFileStore)
                            {
                                var pathBuilder = GetPathBuilder();
                                // The same signature mapper instance goes into both the attachment
                                // mapper and the document mapper.
                                var signatureMapper = new FilestoreSignatureMapper(dataContext, pathBuilder);
                                var attachmentMapper = new FilestoreAttachmentMapper(pathBuilder, signatureMapper, dataContextAccessor,
                                _logger);
                                var messageMapper = new FilestoreMessageMapper(pathBuilder, connRepo, dataContext);
                            return new FilestoreDocumentMapper(pathBuilder, messageMapper, attachmentMapper,
                                    taxRouteMapper, signatureMapper, taxMapper, dataContextAccessor,
                                    _logger);
                            }

                            // The database branch wires the same shape of graph, with the same
                            // sharing of signature, message and route mappers, but with no path
                            // builder.
                            var dbSignatureMapper = new DatabaseSignatureMapper(dataContext);
                            var dbAttachmentMapper = new DatabaseAttachmentMapper(dbSignatureMapper, dataContextAccessor, _logger);
                            var dbMessageMapper = new DatabaseMessageMapper(connRepo, dataContext);

                        return new DatabaseDocumentMapper(dbMessageMapper, dbAttachmentMapper, taxRouteMapper, dbSignatureMapper,
                                taxMapper, dataContextAccessor, _logger);
                        }), _logger);
            }
        }

        #endregion

        #region MessageRepository

        public IMessageRepository MessageRepository
        {
            get
            {
                return new MessageRepository(
                    new GetMapperDelegate<TaxDataContext, IMessage, Content.DataContext.Message>(dataContextAccessor =>
                    {
                        TaxDataContext dataContext = dataContextAccessor();
                        // A connection mapper is built even though only the message mapper is
                        // returned, because both message mapper variants take it as a dependency.
                        var connRepo = new ConnectionMapper(GetRouteMapper(dataContextAccessor),
                            _appState, dataContext);

                        if (_useFileStore)
                            return new FilestoreMessageMapper(GetPathBuilder(), connRepo, dataContext);
                        return new DatabaseMessageMapper(connRepo, dataContext);
                    }), _variableResources);
            }
        }

        #endregion

        #region TransferRepository

        public ITransferRepository TransferRepository
        {
            get
            {
                // The path builder passed to the repository here is created on every property
                // read, in both modes. It is a separate instance from any builder the mapper
                // delegate creates.
                return new TransferRepository(
                    new GetMapperDelegate<TaxDataContext, ITransfer, Content.DataContext.Transfer>(
                        dataContextAccessor =>
                        {
                            TaxDataContext dataContext = dataContextAccessor();
                            IRepositoryMapper<ITaxRoute, TaxRoute> routeMapper = GetRouteMapper(dataContextAccessor);

                            var connRepo = new ConnectionMapper(routeMapper, _appState, dataContext);
                            // Only the file-store transfer mapper takes a path builder. The
                            // database variant needs just the connection mapper and the context.
                            if (_useFileStore)
                            {
                                var pathBuilder = GetPathBuilder();
                                return new FilestoreTransferMapper(connRepo,
                                    dataContext, pathBuilder);
                            }
                            return new DatabaseTransferMapper(connRepo, dataContext);
                        }), GetPathBuilder());
            }
        }

        #endregion

        #region IonOnlineReportRepository

        public IIonOnlineReportRepository IonOnlineReportRepository
        {
            get
            {
                // Unlike the other repositories, this one receives nothing but the mapper
                // delegate.
                return new IonOnlineReportRepository(
                    new GetMapperDelegate<TaxDataContext, IIonOnlineReport, Content.DataContext.IonOnlineReport>(
                        dataContextAccessor =>
                        {
                            TaxDataContext dataContext = dataContextAccessor();
                            var connMapper = new ConnectionMapper(GetRouteMapper(dataContextAccessor),
                                _appState, dataContext);
                            if (_useFileStore)
                            {
                                var pathBuilder = GetPathBuilder();
                                return new FilestoreIonOnlineReportMapper(pathBuilder, connMapper,
                                    dataContext);
                            }
                            return new DatabaseIonOnlineReportMapper(connMapper, dataContext);
                        }));
            }
        }

        #endregion

        #region DisabledReportingRepository

        public IDisabledReportingRepository DisabledReportingRepository
        {
            get
            {
                // This mapper depends only on the data context. It has no route or connection
                // mapper and no file-store variant, so _useFileStore has no effect here.
                return new Implimentation.Repositories.DisabledReportingRepository(
                    new GetMapperDelegate<TaxDataContext, IDisabledReporting, Content.DataContext.DisabledReporting>(
                        dataContextAccessor => new DisabledReportingMapper(dataContextAccessor())));
            }
        }

        #endregion

        #region DisabledColumnsRepository

        /// <summary>
        ///     Репозиторий для дисаблинга тегов отчётов.
        /// </summary>
        public ITaxDisabledColumnsRepository DisabledColumnsRepository
        {
            get
            {
                // Built without any of the constructor's state. The returned repository looks up
                // the data context from the current unit of work on its own.
                return new TaxDisabledColumnsRepository();
            }
        }

        #endregion

        /// <summary>
        /// The route mapper follows the same flag as the rest of the chain. The file-store variant
        /// also gets a fresh path builder, so within one document chain it and the document mappers
        /// hold different builder instances.
        /// </summary>
        private IRepositoryMapper<ITaxRoute, TaxRoute> GetRouteMapper(
            Func<TaxDataContext> contextAccessor)
        {
            if (!_useFileStore)
                return new DatabaseTaxRouteMapper(contextAccessor);
            return new FilestoreTaxRouteMapper(contextAccessor, GetPathBuilder());
        }

        /// <summary>
        /// A fresh path builder is made on each call: over the given storage folder, else from the
        /// settings service.
        /// </summary>
        private IFilePathBuilder GetPathBuilder()
        {
            return _storageFolderPath != null ? new FilePathBuilder(_storageFolderPath) : new FilePathBuilder(_settingsSvc);
        }
    }
}
