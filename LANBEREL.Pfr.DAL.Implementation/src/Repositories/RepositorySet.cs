/*
 * Hands out a new repository on every property read, each with a delegate that builds its mapper
 * graph for a given data context. The constructor fixes once whether document, signature and
 * transaction mappers use the file store or the database. The file store branches build one path
 * builder per delegate call and share it across the signature, document and transaction mappers.
 * The sync-task and disabled-columns repositories take no mapper factory.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Builders;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Implementation.Content.Mappers;
using LANBEREL.Pfr.DAL.Implementation.Mappers;
using LANBEREL.Pfr.DAL.Implementation.Utility;
using LANBEREL.Pfr.DAL.Implimentation.Repositories;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories {
    internal class RepositorySet : IRepositorySet {
        private bool _useFileStore;
        private IApplicationSettingsService _settingsSvc;
        private readonly IApplicationDataState _appState;
        private readonly string _storageFolderPath;

        public RepositorySet(IApplicationSettingsService settingsSvc, IApplicationDataState appState, bool? useFileStore = null, string storageFolderPath = null) {
            // An explicit argument wins; the setting is read only when the argument is null.
            _useFileStore = useFileStore ?? settingsSvc.GetSetting<bool>("inf:UseFileStore");
            _settingsSvc = settingsSvc;
            _appState = appState;
            _storageFolderPath = storageFolderPath;
        }

        /// <summary>
        /// Files of the given storage folder (another database's), else of the folder the settings name.
        /// </summary>
        private FilePathBuilder PathBuilder() {
            return _storageFolderPath != null ? new FilePathBuilder(_storageFolderPath) : new FilePathBuilder(_settingsSvc);
        }

        public IConnectionRepository ConnectionRepository {
            get {
                // The connection mapper gets its own department mapper over the same context
                // passed to the delegate.
                return new ConnectionRepository(
                    d => new ConnectionMapper(new PFRDepartmentMapper(d), _appState, d), _appState);
            }
        }

        public IDocumentRepository DocumentRepository {
            get {
                return new DocumentRepository(
                    (d) => {
                        if (_useFileStore) {
                            // The signature and document mappers built here share one path
                            // builder, so both resolve files under the same root folder.
                            var fpb = PathBuilder();
                            var fsm = new FilestoreSignatureMapper(fpb, d);
                            return new FilestoreDocumentMapper(fpb, fsm, d);
                        }
                        // The database branch nests the signature mapper inside the document
                        // mapper, matching the file store branch.
                        return new DatabaseDocumentMapper(new DatabaseSignatureMapper(d), d);
                    }
                    );
            }
        }

        public IDocumentExchangeRepository ExchangeRepository {
            get {
                return new DocumentExchangeRepository(
                    (d) => {
                        if (_useFileStore) {
                            var fpb = PathBuilder();
                            var fsm = new FilestoreSignatureMapper(fpb, d);
                            var fdm = new FilestoreDocumentMapper(fpb, fsm, d);
                            // The exchange mapper wraps a transaction mapper, which wraps the
                            // document mapper, so the mapper graph is three levels deep in both
                            // branches.
                            return new DocumentExchangeMapper(new FilestoreTransactionMapper(fpb, fdm, d), d);
                        }
                        else {
                            return new DocumentExchangeMapper(
                                new DatabaseTransactionMapper(
                                    new DatabaseDocumentMapper(
                                        new DatabaseSignatureMapper(d),
                                        d),
                                    d),
                                d);
                        }
                    }
                    );
            }
        }

        public IProcessingQueueItemRepository ProcessingQueueItemRepository {
            get {
                return new ProcessingQueueItemRepository(d => new ProcessingQueueItemMapper(d));
            }
        }

        public IPFRDepartmentRepository PFRDepartmentRepository {
            get {
                return new PFRDepartmentRepository(d => new PFRDepartmentMapper(d));
            }
        }

        public IDisabledReportingRepository DisabledReportsRepository {
            get {
                // The connection mapper passed here gets its own department mapper, built over the
                // same context as the disabled-reporting mapper.
                return new DisabledReportingRepository(d => new DisabledReportingMapper(d, new ConnectionMapper(new PFRDepartmentMapper(d), _appState, d)));
            }
        }

        public ISyncTaskRepository SyncTaskRepository {
            // This repository reads its context from the current unit of work instead of from a
            // mapper factory.
            get { return new SyncTaskRepository(); }
        }

        
        public IDisabledColumnsRepository DisabledColumnsRepository {
            get {
                return new PfrDisabledColumnsRepository();
            }
        }
    }
}
