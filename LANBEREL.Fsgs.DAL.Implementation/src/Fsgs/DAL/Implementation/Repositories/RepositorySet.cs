/*
 * Hands out repositories for connections, documents, exchanges, processing items, departments and
 * disabled columns, building a new one on each property read. Each repository gets a factory that,
 * given a data context, builds its mapper chain on that context, so all mappers in one chain share
 * it. Whether document, signature and transaction content lives in files or in the database is
 * fixed at construction, from the argument or from the inf:UseFileStore setting.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Implementation.Mappers;
using LANBEREL.Fsgs.DAL.Implementation.Utility;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;
using Connection = LANBEREL.Fsgs.DAL.Implementation.Content.DataContext.Connection;
using ConnectionMapper = LANBEREL.Fsgs.DAL.Implementation.Content.Mappers.ConnectionMapper;
using DepartmentMapper = LANBEREL.Fsgs.DAL.Implementation.Content.Mappers.DepartmentMapper;
using DepartmentRepository = LANBEREL.Fsgs.DAL.Implementation.Content.Repositories.DepartmentRepository;

namespace LANBEREL.Fsgs.DAL.Implementation.Repositories
{
    internal class RepositorySet : IRepositorySet
    {
        #region Fields

        private bool _useFileStore;

        private IApplicationSettingsService _settingsSvc;
        private readonly IApplicationDataState _appState;
        private readonly string _storageFolderPath;

        #endregion

        #region Constructors

        public RepositorySet(IApplicationSettingsService settingsSvc, IApplicationDataState appState, bool? useFileStore = null, string storageFolderPath = null)
        {
            // An explicit argument overrides the setting, and the setting is read only here, so
            // later changes to it do not affect this instance.
            _useFileStore = useFileStore ?? settingsSvc.GetSetting<bool>("inf:UseFileStore");
            _settingsSvc = settingsSvc;
            _appState = appState;
            _storageFolderPath = storageFolderPath;
        }

        /// <summary>
        /// Files of the given storage folder (another database's), else of the folder the settings name.
        /// </summary>
        private FilePathBuilder PathBuilder()
        {
            // A given folder path wins; otherwise the path builder takes its folder from the
            // settings service. A new builder is made for each mapper chain.
            return _storageFolderPath != null ? new FilePathBuilder(_storageFolderPath) : new FilePathBuilder(_settingsSvc);
        }

        #endregion

        #region Properties

        public IConnectionRepository ConnectionRepository
        {
            get
            {
                Func<FsgsDataContext, IRepositoryMapper<IConnection, Connection>> mapperFactory =
                    d => new ConnectionMapper(new DepartmentMapper(d), _appState, d);

                return new ConnectionRepository(mapperFactory, _appState);
            }
        }

        public IDocumentRepository DocumentRepository
        {
          get
          {
              Func<FsgsDataContext, IRepositoryMapper<IDocument, Document>> mapperFactory =
                  d =>
                  {
                      // File storage pairs the document mapper with a file signature mapper, and
                      // both use one path builder; otherwise both keep content in the database.
                      if (_useFileStore)
                      {
                          var pathBuilder = PathBuilder();
                          var signatureMapper = new FilestoreSignatureMapper(pathBuilder, d);
                          return new FilestoreDocumentMapper(pathBuilder, signatureMapper, d);
                      }
                      return new DatabaseDocumentMapper(new DatabaseSignatureMapper(d), d);
                  };
              return new DocumentRepository(mapperFactory);
          }
        }

        public IDocumentExchangeRepository ExchangeRepository
        {
            get
            {
                Func<FsgsDataContext, IRepositoryMapper<IDocumentExchange, DocumentExchange>> mapperFactory =
                    d =>
                    {
                        // Connections of an exchange are mapped through the department mapper on
                        // the same context.
                        var datastateMapper = new ConnectionMapper(new DepartmentMapper(d), _appState, d);
                        var attributeMapper = new ExchangeAttributeMapper(d);
                        if (_useFileStore)
                        {
                            var pathBuilder = PathBuilder();
                            var signatureMapper = new FilestoreSignatureMapper(pathBuilder, d);
                            var docMapper = new FilestoreDocumentMapper(pathBuilder, signatureMapper, d);
                            // Mappers nest from signature to document to transaction, and the
                            // exchange mapper sits on top with the attribute and connection
                            // mappers; both branches build the same shape and differ only in where
                            // content is stored.
                            var transMapper = new FilestoreTransactionMapper(pathBuilder, docMapper, d);
                            return new ExchangeMapper(transMapper, attributeMapper, datastateMapper, d);
                        }
                        var sigMapper = new DatabaseSignatureMapper(d);
                        var docMapp = new DatabaseDocumentMapper(sigMapper, d);
                        var transMapp = new DatabaseTransactionMapper(docMapp, d);

                        return new ExchangeMapper(transMapp, attributeMapper, datastateMapper, d);
                    };

                return new ExchangeRepository(mapperFactory);
            }
        }

        public IProcessingQueueItemRepository ProcessingItemRepository
        {
            get
            {
                Func<FsgsDataContext, IRepositoryMapper<IProcessingQueueItem, ProcessingQueueItem>> mapFact =
                    d =>
                    {
                        // Processing items need only the connection mapper, so nothing here
                        // depends on the storage setting.
                        var connMapper = new ConnectionMapper(new DepartmentMapper(d), _appState, d);
                        return new ProcessingItemMapper(connMapper, d);
                    };
                return new ProcessingItemRepository(mapFact);
            }
        }

        public IDepartmentRepository DepartmentRepository
        {
            get
            {
                // The department repository depends on neither the file store setting nor the
                // application state.
                return new DepartmentRepository(d => new DepartmentMapper(d));
            }
        }

        public IDisabledColumnsRepository DisabledColumnsRepository
        {
            // Built without a mapper factory or settings.
            get { return new Content.Repositories.DisabledColumnRepository(); }
        }

        #endregion
    }
}
