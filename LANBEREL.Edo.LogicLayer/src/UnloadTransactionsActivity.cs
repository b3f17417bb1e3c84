/*
 * Writes to a folder the documents linked to the exchanges of the queried documents, and marks
 * each written document as unloaded. The query is run in pages of 25. For each document in a page,
 * its first related exchange is taken, and an exchange already met on an earlier page is skipped.
 * From those exchanges the documents of the eligible transactions are reloaded with their content,
 * copied to files through the file service, and saved with IsUnload set. Progress is reported as a
 * percentage of the total count taken at the start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.Repository;
using System.Security.Cryptography;
using LANBEREL.Utility.IO;
using LANBEREL.UnitOfWork;
using IO = System.IO;

namespace LANBEREL.Edo.LogicLayer
{
	#region Nested type: UnloadTransactionsActivity

	internal sealed class UnloadTransactionsActivity : Activity
	{
		private IEdoDalFacade _dalFacade;
		private IEdoUoWService _uowService;
		private EdoDocumentQueryParam _query;
		private readonly IFileService _fileService;
		private string _path;
		/// <summary>
		/// These transaction types are excluded, so their documents are never written out.
		/// </summary>
		private IList<TransactionType> _notUnloadedTransactions;
		

		#region .Ctors

		public UnloadTransactionsActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService, EdoDocumentQueryParam query, IFileService fileService, string path)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_query = query;
			_path = path;
		    _fileService = fileService;
		    _notUnloadedTransactions = new List<TransactionType>()
		    {
		        TransactionType.DocumentListQuery,
		        TransactionType.DocumentListQueryAnswer,
                TransactionType.DocumentList,
                TransactionType.DocumentConfirm, 
                TransactionType.DocumentBySenderError, 
                TransactionType.DocumentByRecipientError, 
                TransactionType.NoticeOnAnnulment
            };
		}

		#endregion

		protected override void InnerRun(IProgressReport progress)
		{
			

			IList<IDocumentExchange> exchanges = new List<IDocumentExchange>();
			
			//Формируем выборку транзакций

			//  1. Формируем список транзакций, с которыми нелья работать

			progress.ReportProgress("Составление списка квитанций...");

		    IList<IDocument> documents;
		    int totalCount = 0;
            using (_uowService.GetReadonlyScope())
			{
                // The total is read once, before paging, and is used both to end the loop and as
                // the denominator of the percentage.
                totalCount=(int)_dalFacade.Repositories.DocumentRepository.QueryCount(_query);
                
            }

	        int takeCount = 25;
	        int currentIndex = 0;
	        
            progress.ReportProgress("Выгрузка...");

			// This list lives across all pages, while exchanges is cleared for each page. An
			// exchange linked to documents on several pages is therefore exported only once.
			IList<string> serviceExchangeIds = new List<string>();
		    while (currentIndex < totalCount)
		    {
                // The shared query object is changed in place: each pass asks for up to 25
                // documents, starting at currentIndex.
                _query.TakeCount = takeCount;
                _query.SkipCount = currentIndex;
                exchanges.Clear();
                using (_uowService.GetReadonlyScope())
                {

                    documents = _dalFacade.Repositories.DocumentRepository.Query(_query).ToList();

                    foreach (IDocument doc in documents)
                    {
                        // Only the first exchange that relates to the document is used. A document
                        // with no exchange adds nothing.
                        IDocumentExchange exchange = _dalFacade.Repositories.DocumentExchangeRepository.Query(new EdoExchangeQueryParam() { ByRelatedDocumentId = doc.Identifier.ToString() })
                            .FirstOrDefault();
                    
                    
                        if (exchange.IsNotNull())
                        {
                            if (!serviceExchangeIds.Contains(exchange.Identifier.ToString()))
                            {
                                exchanges.Add(exchange);
                                serviceExchangeIds.Add(exchange.Identifier.ToString());
                            }
                            
                        }

                    }

                }
                            //  2. Из оставшихся транзакций для каждого документа выгружаем документы
		            //  3. Сохраняем их в папку, куда пользователь захочет
		            //  4. Помечаем выгруженный документ как выгруженный
		            IList<IDocument> launchedDocuments = exchanges.
                            SelectMany(e => e.RelatedTransactions.Where(tr => tr.Status == LANBEREL.Edo.DAL.Enums.TransactionStatus.Commited && tr != e.FirstTransaction && !_notUnloadedTransactions.Contains(tr.Type))).
		                    SelectMany(tr => tr.RelatedDocuments). 
		                    Where(d => !LANBEREL.Utility.Reflection.UIFilterAttribute.GetAllWithAttribute<DocumentType>().Contains(d.Type)).ToList();


		            // The documents written here are those of committed transactions that are not
		            // the exchange's first transaction and whose type is not excluded. Document
		            // types marked with UIFilterAttribute are also left out.
		            foreach (IDocument v in launchedDocuments)
		                {
		                    // The page query does not load content, so each document is reloaded
		                    // with the content include before it is written.
		                    IDocument doc = this.ReloadDocument(v);

		                    // Rewinding the stream makes the copy start at the beginning, even if
		                    // the stream was read before.
		                    doc.Content.Position = 0;
		                    // Only the file-name part of doc.Name is used, so any folders in the
		                    // stored name are dropped and the file lands directly in _path.
		                    using (Stream file = _fileService.CreateFile(IO.Path.Combine(_path, IO.Path.GetFileName(doc.Name))))
		                    {
		                        doc.Content.StreamCopyTo(file);
		                    }

		                    UpdateDocument(v);
		            }
			    // Advances by the number of documents actually returned, so a page shorter than 25
			    // still moves the index forward; an empty page ends the export.
			    currentIndex += documents.Count();
			    if (documents.Count == 0)
			        break;
                // The 1.0 factor forces floating-point division. For example, 50 of 120 gives
                // (int)41.66, which is 41; integer division would give 0.
                progress.ReportProgress((int)(1.0*currentIndex/totalCount*100));
	        }
	      
            progress.ReportProgress(100);
            progress.ReportProgress("Выгрузка завершена.");
		}

        /// <summary>
        /// The flag is set on the document passed in and saved in a read-write scope of its own, so
        /// each document's mark is committed separately.
        /// </summary>
        void UpdateDocument(IDocument doc)
        {
        
                doc.IsUnload = true;

            using (IUnitOfWorkScope scope = _uowService.GetReadWriteScope(false))
            {
                _dalFacade.Repositories.DocumentRepository.Save(doc);
                scope.Commit();
            }

        }

        /// <summary>
        /// Reloads inside a read-only scope and returns the reloaded instance with its content
        /// included.
        /// </summary>
        IDocument ReloadDocument(IDocument doc)
        {
                using (_uowService.GetReadonlyScope())
                {
                    var includes = _dalFacade.Includes.DocumentIncludesSet.IncludeContent;
                    doc = _dalFacade.Repositories.DocumentRepository.Reload(doc, includes);
                
                }
                return doc;
            
        }
	}


	#endregion
}
