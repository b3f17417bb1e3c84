/*
 * Renames request documents of kind 1166101 created after a fixed date. Each document's tax name
 * is set to the label that the RequestCode.xml dictionary gives for the request code read from its
 * content. The count is taken once in its own transactional scope. Documents are then read in
 * pages of 50, ordered by creation date, with each page in its own scope and committed separately,
 * so earlier pages stay saved if a later one fails.
 */
using System;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Enums;
using Settings = LANBEREL.Infrastructure.DAL.Services;
using Services = LANBEREL.Tax.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.DictionaryRepository;
using System.Linq;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class TaxRenameRequestActivity : Activity
    {
        private readonly Settings.IApplicationSettingsService _settings;
        private readonly DAL.Services.ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly ISearchParamEngineService _searchService;
        private readonly ISerializableDictionaryService _dictionaryService;

        /// <summary>
        /// Изменение представления заявок 
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="uowService"></param>
        /// <param name="dalFacade"></param>
        public TaxRenameRequestActivity(Settings.IApplicationSettingsService settings,
            DAL.Services.ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            ISearchParamEngineService searchService,
            ISerializableDictionaryService dictionaryService
            )
        {
            _settings = settings;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _searchService = searchService;
            _dictionaryService = dictionaryService;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            long cntDoc;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionRequired))
            {
                var query = new TaxDocumentQueryParam
                {
                    KndCollection = new[] { "1166101" },
                };
                query.CreationDateRestrictions.Add(Relation.GreaterThan, new DateTime(2019,1,1));

                cntDoc = _dalFacade.Repositories.DocumentRepository.QueryCount(query);
            }

            int count = 50;
            int skipCount = 0;

            // Keys are request codes and values are their labels. ToDictionary throws on a
            // duplicate key, which would stop the activity before any document is touched.
            var requestDic = _dictionaryService.GetDictionaryByName("RequestCode.xml")
                .EntriesCollection.ToDictionary(i => i.Key, i => i.Label);
            
            try
            {
                while (cntDoc > 0)
                {
                    // 120 documents give pages of 50, 50 and 20, read at offsets 0, 50 and 100.
                    int takeCount = (int)Math.Min(cntDoc, count);
                    cntDoc -= takeCount;

                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionRequired))
                    {
                        // Ascending creation order keeps the paging stable. Renaming does not take
                        // a document out of this filter, so the offset moves by one for every
                        // document read.
                        var query = new TaxDocumentQueryParam
                        {
                            KndCollection = new[] { "1166101" },
                            SkipCount = skipCount,
                            TakeCount = takeCount,
                            OrderByCreationDate= OrderBy.Asc
                        };
                        query.CreationDateRestrictions.Add(Relation.GreaterThan, new DateTime(2019, 1, 1));

                        foreach (var doc in _dalFacade.Repositories.DocumentRepository.Query(query))
                        {
                            try
                            {
                                // A missing or non-string value becomes null, and ContainsKey then
                                // throws ArgumentNullException, which the catch below turns into a
                                // skipped document.
                                var code = _searchService.GetParamValue(doc.Content, TaxParamNames.NP_RequestCode) as string;
                                // A code that is not in the dictionary leaves the name as it is,
                                // but the document is still saved.
                                if( requestDic.ContainsKey(code))
                                {
                                    doc.Tax.Name = requestDic[code];
                                }
                                
                                _dalFacade.Repositories.DocumentRepository.Save(doc);
                                skipCount++;
                            }
                            catch
                            {
                                // A failed document also counts toward the offset, so the next
                                // page starts after it instead of retrying it.
                                skipCount++;
                            }
                        }

                        scope.Commit();
                    }
                    
                }
            }
            catch 
            {
                throw;
            }
        }
    }
}
