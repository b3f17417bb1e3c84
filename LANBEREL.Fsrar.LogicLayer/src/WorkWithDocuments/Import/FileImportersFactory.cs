/*
 * Supplies importers for imported files. The stored DAL facade, search service and form-info
 * repository are handed to each importer it creates.
 */
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;

namespace LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import
{
    public class FileImportersFactory : IFileImportersFactory
    {
        #region Fields

        private IFsrarDalFacade _dalFacade;
        private ISearchParamService _searchService;
        private IFsrarFormInfoRepository _formInfoRepository;
        #endregion

        #region Ctor

        public FileImportersFactory(IFsrarDalFacade dalFacade, ISearchParamService searchService, IFsrarFormInfoRepository formInfoRepository)
        {
            _dalFacade = dalFacade;
            _searchService = searchService;
            _formInfoRepository = formInfoRepository;
        }

        #endregion

        #region IFileImportersFactory Members

        public bool TryGetImporterBy(string importedFilePath, out IFileImporter importer)
        {
            // The file path is not consulted: every call creates a new DefaultFileImporter and
            // returns true, so there is no branch where lookup fails.
            importer = new DefaultFileImporter(_dalFacade, _searchService, _formInfoRepository);
            return true;
        }

        #endregion

    }
}
