/*
 * Builds the application's repositories, giving each one a factory that turns a
 * PribevioDataContext into the chain of mappers that repository uses. A flag fixed at construction
 * chooses between the Filestore mapper classes, which keep content as files under a
 * FilePathBuilder folder, and the Database mapper classes, which keep it in the Store table. Every
 * property getter creates a new repository. Every run of a factory creates new mappers that share
 * the data context passed to it.
 */
using System.Data.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Implementation.Content.Mappers;
using LANBEREL.Pribevio.DAL.Implementation.Mappers;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using IDisabiltySheetRepository = LANBEREL.Pribevio.DAL.Repositories.IDisabiltySheetRepository;
using IDisabledColumnsRepository = LANBEREL.Pribevio.DAL.Repositories.IDisabledColumnsRepository;
using IDisabledReportingRepository = LANBEREL.Pribevio.DAL.Repositories.IDisabledReportingRepository;
using DisabledReportingRepository = LANBEREL.Pribevio.DAL.Implimentation.Repositories.DisabledReportingRepository;

namespace LANBEREL.Pribevio.DAL.Implementation.Repositories
{
    /// <summary>
    /// Represents implementations for application <see cref="IRepositorySet"/>
    /// </summary>
    internal class RepositorySet : IRepositorySet
    {
        /// <summary>
        /// Fixed in the constructor and read by every factory below, so a later change to the
        /// setting does not affect an existing set.
        /// </summary>
        bool _useFileStore;
        /// <summary>
        /// Kept so GetPathBuilder can take the folder from settings when no folder was passed in.
        /// </summary>
        IApplicationSettingsService _settings;
        readonly IApplicationDataState _appState;
        /// <summary>
        /// Null means the folder comes from settings.
        /// </summary>
        readonly string _storageFolderPath;
     
		/// <summary>
		/// Initializes a new instance of the <see cref="RepositorySet"/> class.
		/// </summary>
		public RepositorySet(IApplicationSettingsService settingsSvc, IApplicationDataState appState, bool? useFileStore = null, string storageFolderPath = null)
	    {
		    // An explicit argument overrides the setting. Passing false selects database mappers
		    // even when inf:UseFileStore is true, and the setting is read only when the argument
		    // is null.
		    _useFileStore = useFileStore ?? settingsSvc.GetSetting<bool>("inf:UseFileStore");
		    _settings     = settingsSvc;
		    _appState     = appState;
		    _storageFolderPath = storageFolderPath;
	    }

		/// <summary>
		/// Files lie in the given folder, else in the one the settings name.
		/// </summary>
		private FilePathBuilder GetPathBuilder()
		{
			// Returns a new builder on each call. Each filestore branch calls it once per factory
			// run and gives that single instance to all of its mappers.
			return _storageFolderPath == null ? new FilePathBuilder(_settings) : new FilePathBuilder(_storageFolderPath);
		}


        #region IRepositorySet Members

        public IConnectionRepository ConnectionRepository
        {
            get
            {
                // The connection mapper needs the application data state as well as the context,
                // and the repository receives the same state.
                return new ConnectionRepository(db => new ConnectionMapper(_appState,db), _appState);
            }
        }


        public IDocumentRepository DocumentRepository
        {
            get 
            { 
                return new DocumentRepository(db =>
                	            	{
										if(_useFileStore)
										{
											// One path builder is shared by the signature,
											// attachment and document mappers so they all resolve
											// files under the same folder.
											var pathBuilder = 
												GetPathBuilder();

											var signatureMapper = 
												new FilestoreSignatureMapper
													(pathBuilder, db);

											var attachmentMapper = 
												new FilestoreAttachmentMapper
													(pathBuilder, db);
			                	            

											// The document mapper is built from the signature and
											// attachment mappers created on the same context.
											return new FilestoreDocumentMapper(pathBuilder, signatureMapper, attachmentMapper, db);
										}
										else
										{
											var signatureMapper =
												new DatabaseSignatureMapper
													(db);

											var attachmentMapper =
												new DatabaseAttachmentMapper
													(db);
	
											// The database branch builds the same chain without a
											// path builder.
											return  new DatabaseDocumentMapper
														 (signatureMapper, attachmentMapper, db);
										}
                	            	}
                                );
            }
        }


        public IDocumentExchangeRepository ExchangeRepository
        {
            get 
            { 
                return new ExchangeRepository(
							db =>
								{
									// Created before the branch because the exchange mapper needs
									// a connection mapper in both storage modes.
									var connMapper	 = new ConnectionMapper(_appState, db);

									if(_useFileStore)
									{
										var pathBuilder = 
											GetPathBuilder();

										var signatureMapper = 
											new FilestoreSignatureMapper
												(pathBuilder, db);

										var attachmentMapper = 
											new FilestoreAttachmentMapper
												(pathBuilder, db);
	                	            

										var docMapper = 
											new FilestoreDocumentMapper	
												(pathBuilder, 
												 signatureMapper, 
												 attachmentMapper, 
												 db);

										// Builds the chain exchange → transaction → document →
										// signature and attachment, all on the one context passed
										// in.
										var transMapper =
											new FilestoreTransactionMapper
													(pathBuilder, docMapper, db);

										return new ExchangeMapper
													   (transMapper,	// trans
														connMapper,		// conn
														db				// db
													   );
									}
									else
									{
										var signatureMapper =
											new DatabaseSignatureMapper
												(db);

										var attachmentMapper =
											new DatabaseAttachmentMapper
												(db);
	
										var docMapper =  new DatabaseDocumentMapper
																 (signatureMapper, attachmentMapper, db);

										var transMapper =
											new DatabaseTransactionMapper
													(docMapper, db);

										return new ExchangeMapper
													   (transMapper,	// trans
														connMapper,		// conn
														db				// db
													   );
									}

								} 
					);
            }
        }

        
        public IProcessingQueueItemRepository ProcessingItemRepository
        {
            get 
            { 
                return new ProcessingItemRepository(
                    db =>
                        {
                            var connMapper = new ConnectionMapper(_appState,db);
                            // Processing items need only a connection mapper, so there is no
                            // choice of storage mode here.
                            return new ProcessingItemMapper(connMapper, db);
                        }
                    );
            }
        }

		public IDisabledReportingRepository DisabledReportingRepository
		{
			get
			{
				// DisabledReportingMapper maps only the company and the report identifier, so it
				// is the same in both modes.
				return new DisabledReportingRepository(
					db =>
					new Builders.DisabledReportingMapper(db)
					);
			}
		}

	    #endregion

	     
		public IDisabledColumnsRepository DisabledColumnsRepository
		{
			// Unlike the other repositories, this one receives no mapper factory.
			get { return new PribevioDisabledColumnsRepository(); }
		}

		public IDisabiltySheetRepository DisabiltySheetRepository
		{
			get
			{
				return new Content.Repositories.DisabiltySheetRepository(
												db =>
													{
														if(_useFileStore)
														{
															var pathBuilder =
																GetPathBuilder();
															// Each branch creates its own connection mapper for
															// the sheet mapper. The file variant also needs the
															// path builder to locate sheet files.
															var connMapper =  new ConnectionMapper(_appState, db);
															return new FilestoreDisabilteSheetMapper(pathBuilder, db, connMapper);
														}
														else
														{
															var connMapper = new ConnectionMapper(_appState, db);
															return new DatabaseDisabiltySheetMapper(db, connMapper);
														}
													}
												);
			}
		}

    }
}
