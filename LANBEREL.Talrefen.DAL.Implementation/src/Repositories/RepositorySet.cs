/*
 * Hands out repositories wired to their mappers, building a new repository on each property read.
 * Whether documents use the file store is fixed at construction. The document mapper delegate
 * picks, per data context, either file-store mappers that share one path builder or database
 * mappers.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.Implementation.Mappers;
using LANBEREL.Talrefen.DAL.Implementation.Utility;
using LANBEREL.Talrefen.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Talrefen.DAL.Implementation.Repositories
{
    internal class RepositorySet : IRepositorySet
    {
        bool _useFileStore;
        IApplicationSettingsService _settings;
        IApplicationDataState _appState;
        string _storageFolderPath;
        public RepositorySet(IApplicationSettingsService settingsSvc, IApplicationDataState appState, bool? useFileStore = null, string storageFolderPath = null)
        {
            // An explicit useFileStore wins; only when it is null is the "inf:UseFileStore"
            // setting read.
            _useFileStore = useFileStore ?? settingsSvc.GetSetting<bool>("inf:UseFileStore");
            _settings = settingsSvc;
            _appState = appState;
            _storageFolderPath = storageFolderPath;

        }

        public IConnectionRepository ConnectionRepository
        {
            get
            {
                // The connection mapper receives the application state as well as the context the
                // repository hands it.
                return new ConnectionRepository(
                    d =>
                    {
                        return new ConnectionMapper(_appState, d);
                    }, _appState);
            }
        }



        public IDocumentRepository DocumentRepository
        {
            get {

                GetMapperDelegate<TalrefenDataContext, IDocument, DataContext.Document> getMapper = context =>
                {
                    if (_useFileStore)
                    { 
                        // The document and attachment mappers share one path builder, so both
                        // resolve folders under the same root.
                        var pathBuilder = PathBuilder();
                        var _attachmentMapper = new FilestoreAttachmentMapper(pathBuilder, context);

                        return new FilestoreDocumentMapper(pathBuilder, _attachmentMapper, context);
                    }
                    // Database mode needs no path builder; the attachment mapper works on the same
                    // context as the document mapper.
                    return new DatabaseDocumentMapper(new DatabaseAttachmentMapper(context), context);
                };
                
                return new DocumentRepository(getMapper); 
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
