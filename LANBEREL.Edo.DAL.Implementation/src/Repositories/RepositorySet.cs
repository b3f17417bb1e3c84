/*
 * Hands out a new repository for each kind of data on every property read, each given a factory
 * that builds its mapper graph for a data context. Whether document and message content goes
 * through file-store mappers or database mappers is fixed at construction: an explicit
 * useFileStore argument wins, otherwise the inf:UseFileStore setting is read once. Within one
 * factory call, the contractor mapper, the connection mapper and, in file-store mode, a path
 * builder are each created once and passed to every mapper that needs them. Document exchange
 * reuses the document mapper chain and adds a transaction mapper over it, and the message
 * repository also receives the shared MIME strategy.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Implementation.Content.Mappers;
using LANBEREL.Edo.DAL.Implementation.Utility;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
    internal class RepositorySet : IRepositorySet
    {
        private IMessageMimeStrategy _mimeStrategy;
        private IApplicationSettingsService _settingsSvc;
        /// <summary>
        /// Read once here, so a later change to the setting does not switch repositories created
        /// from this instance.
        /// </summary>
        private bool _useFileStore;
        /// <summary>
        /// Null means the folder comes from the settings service, as GetPathBuilder shows.
        /// </summary>
        private readonly string _storageFolderPath;

        /// <summary>
        /// The constructor reads settingsSvc only when useFileStore is null, but it keeps
        /// settingsSvc for GetPathBuilder, which needs it whenever storageFolderPath is null.
        /// </summary>
        public RepositorySet(IMessageMimeStrategy mimeStrategy, IApplicationSettingsService settingsSvc, IApplicationDataState appState, bool? useFileStore = null, string storageFolderPath = null)
        {
            _mimeStrategy = mimeStrategy;
            _settingsSvc = settingsSvc;
            _useFileStore = useFileStore ?? settingsSvc.GetSetting<bool>("inf:UseFileStore");
            _appState = appState;
            _storageFolderPath = storageFolderPath;
        }

        /// <summary>
        /// Files lie in the given folder, else in the one the settings name.
        /// </summary>
        private FilePathBuilder GetPathBuilder()
        {
            return _storageFolderPath == null ? new FilePathBuilder(_settingsSvc) : new FilePathBuilder(_storageFolderPath);
        }


        public IConnectionRepository ConnectionRepository
        {
            get
            {
                // Unlike the document and message factories, this one receives the data context
                // itself rather than an accessor, and builds a connection mapper over a contractor
                // mapper for that context.
                return new ConnectionRepository(d =>
                                                    {
                                                        return new ConnectionMapper(_appState, GetContractorMapper(d), d);
                                                    }, _appState);
            }
        }

        public IContractingPartyRepository ContractingPartyRepository
        {
            get
            {
                // The method group serves as the factory, so each context gets its own contractor
                // mapper graph.
                return new ContractingPartyRepository(GetContractorMapper);
            }
        }

        public IDocumentRepository DocumentRepository
        {
            get
            {
                return new DocumentRepository(dataContextAccessor =>
                    {
                        // The accessor is invoked once for the mappers that take a context
                        // directly, and is also passed on to the mappers that take the accessor
                        // itself.
                        var d = dataContextAccessor();
                        var contractorMapper = GetContractorMapper(d);
                        var connectionMapper = new ConnectionMapper(_appState, contractorMapper, d);
                        if (_useFileStore)
                        {
                            // One builder is shared by all four file-store mappers in this graph;
                            // the signature, message and attachment mappers are passed into the
                            // ones built after them, so the construction order follows their
                            // dependencies.
                            var builder = GetPathBuilder();
                            var fsigmapper = new FilestoreSignatureMapper(d, builder);
                            var fmscmapper = new FilestoreMessageMapper(builder, connectionMapper, dataContextAccessor);
                            var fatmapper = new FilestoreAttachmentMapper(builder, fsigmapper, fmscmapper, contractorMapper,
                                                                          connectionMapper, dataContextAccessor);
                            return new FilestoreDocumentMapper(builder, fsigmapper, fmscmapper, contractorMapper,
                                                               connectionMapper, fatmapper, dataContextAccessor);
                        }

                        // Database mode builds the same chain without a path builder.
                        var sigmapper = new DatabaseSignatureMapper(d);
                        var mscmapper = new DatabaseMessageMapper(connectionMapper, dataContextAccessor);
                        var atmapper = new DatabaseAttachmentMapper(sigmapper, mscmapper, contractorMapper, connectionMapper,
                                                                dataContextAccessor);
                        return new DatabaseDocumentMapper(sigmapper, mscmapper, contractorMapper, connectionMapper, atmapper,
                                                      dataContextAccessor);
                    });
            }
        }

        public IDocumentExchangeRepository DocumentExchangeRepository
        {
            get
            {
                return new DocumentExchangeRepository(dataContextAccessor =>
                    {
                        var d = dataContextAccessor();
                        var contractorMapper = GetContractorMapper(d);
                        var connectionMapper = new ConnectionMapper(_appState, contractorMapper, d);
                        if (_useFileStore)
                        {
                            var builder = GetPathBuilder();
                            var fsigmapper = new FilestoreSignatureMapper(d, builder);
                            var fmscmapper = new FilestoreMessageMapper(builder, connectionMapper, dataContextAccessor);
                            var fatmapper = new FilestoreAttachmentMapper(builder, fsigmapper, fmscmapper, contractorMapper,
                                                                          connectionMapper, dataContextAccessor);
                            var documentMapper = new FilestoreDocumentMapper(builder, fsigmapper, fmscmapper, contractorMapper,
                                                               connectionMapper, fatmapper, dataContextAccessor);
                            // The transaction mapper wraps the same document mapper graph that
                            // DocumentRepository builds for this mode, and the exchange mapper
                            // reuses the contractor and connection mappers.
                            var transactionMapper= new TransactionMapper(documentMapper, d);
                            return new DocumentExchangeMapper(transactionMapper, contractorMapper, connectionMapper, d);

                        }

                        var sigmapper = new DatabaseSignatureMapper(d);
                        var mscmapper = new DatabaseMessageMapper(connectionMapper, dataContextAccessor);
                        var atmapper = new DatabaseAttachmentMapper(sigmapper, mscmapper, contractorMapper, connectionMapper,
                                                                dataContextAccessor);
                        var docMapper = new DatabaseDocumentMapper(sigmapper, mscmapper, contractorMapper, connectionMapper, atmapper,
                                                      dataContextAccessor);
                        var trMapper = new TransactionMapper(docMapper, d);

                        return new DocumentExchangeMapper(trMapper, contractorMapper, connectionMapper, d);

                    });
            }
        }

        public IMessageRepository MessageRepository
        {
            get
            {
                // Only a message mapper is built here, and _mimeStrategy goes to the repository,
                // which attaches it to every message it returns or builds.
                return new MessageRepository(dataContextAccessor =>
                    {
                        var d = dataContextAccessor();
                        var contractorMapper = GetContractorMapper(d);
                        var connectionMapper = new ConnectionMapper(_appState, contractorMapper, d);
                        if (_useFileStore)
                        {
                            // GetPathBuilder is called on each factory call, so each mapper built
                            // here gets its own builder.
                            return new FilestoreMessageMapper(GetPathBuilder(), connectionMapper, dataContextAccessor);
                        }
                        return new DatabaseMessageMapper(connectionMapper, dataContextAccessor);
                    }, _mimeStrategy);
            }
        }

        /// <summary>
        /// Assigned only in the constructor; the connection mappers in the factories read it.
        /// </summary>
        private readonly IApplicationDataState _appState;
        public IContractorsGroupRepository ContractorsGroupRepository
        {
            get
            {
                // The group mapper needs only the context, with no contractor or connection
                // mappers.
                return new ContractorsGroupRepository(d => new ContractorsGroupMapper(d));
            }
        }

        private ContractingPartyMapper GetContractorMapper(EdoDataContext d)
        {
            // Each call builds new sub-mappers for the given context; phoneNumberMapper is one
            // instance shared by the representative mapper and the contracting party mapper.
            var addressMapper= new AddressMapper(d);
            var infoMapper = new LegalInfoMapper(d);
            var groupMapper= new ContractorsGroupMapper(d);
            var phoneNumberMapper = new PhoneNumberMapper(d);
            var representativeMapper = new RepresentativeMapper(d, phoneNumberMapper);
            var licenseMapper = new ContractorLicenseMapper(d);
            return new ContractingPartyMapper(addressMapper, infoMapper, groupMapper, representativeMapper, phoneNumberMapper, licenseMapper, d);
        }
    }
}
