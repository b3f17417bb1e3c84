/*
 * Builds FSRAR repositories on demand. Each property read gives a new repository, whose mapper
 * chain is created for whatever data context the repository passes in. Connections always use the
 * same mapper chain. Documents and their signatures use either the file-store mappers or the
 * database mappers, chosen once when the set is built.
 */
using LANBEREL.Fsrar.DAL.Implementation.Mappers;
using LANBEREL.Fsrar.DAL.Implementation.Utility;
using LANBEREL.Fsrar.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
namespace LANBEREL.Fsrar.DAL.Implementation.Repositories
{
    internal class RepositorySet : IRepositorySet
    {
        private bool _useFileStore;

        IApplicationSettingsService _settings;
        IApplicationDataState _appState;
        string _storageFolderPath;

        public RepositorySet(IApplicationSettingsService settingsSvc, IApplicationDataState appState, bool? useFileStore = null, string storageFolderPath = null)
        {
            // A null useFileStore falls back to the inf:UseFileStore setting, read once here.
            _useFileStore = useFileStore ?? settingsSvc.GetSetting<bool>("inf:UseFileStore");
            _settings = settingsSvc;
            _appState = appState;
            _storageFolderPath = storageFolderPath;
        }

        public IConnectionRepository ConnectionRepository
        {
            get
            {
                return new ConnectionRepository(d =>
                {
                    var addressMapper = new AddressMapper(d);
                    var licenseMapper = new LicenseMapper(d);
                    // The activity-area mapper reuses the same address mapper and context.
                    var activityAreaMapper = new ActivityAreaMapper(addressMapper, d);
                    return new ConnectionMapper(_appState, licenseMapper, activityAreaMapper, d);
                }, _appState);
            }
        }

        public IDocumentRepository DocumentRepository
        {
            get
            {
                return new DocumentRepository(d =>
                {
                    if (_useFileStore)
                    {
                        // The document and signature mappers share one path builder, so both
                        // resolve files under the same root folder.
                        var pathBuilder = PathBuilder();
                        var sgnMapper = new FilestoreSignatureMapper(pathBuilder, d);
                        return new FilestoreDocumentMapper(pathBuilder, d, sgnMapper);
                    }

                    var dbSignatureMapper = new DatabaseSignatureMapper(d);
                    return new DatabaseDocumentMapper(d, dbSignatureMapper);
                });
            }
        }

        /// <summary>
        /// The file store's folder: the one the set was given (another database's), else the one
        /// from settings.
        /// </summary>
        private FilePathBuilder PathBuilder()
        {
            return _storageFolderPath == null ? new FilePathBuilder(_settings) : new FilePathBuilder(_storageFolderPath);
        }
    }
}
