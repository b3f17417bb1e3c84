/*
 * Base for factories that build a per-company tax result of type T for a given year.
 * GetInfoForCompany is the entry point: it checks that the deflator table has the year, opens a
 * new unit-of-work scope, finds the company's connection and passes it to the derived FillInfo,
 * and routes any exception to the derived GetError instead of throwing. The protected
 * *_Calculation helpers are meant for FillInfo to call inside that scope. Each helper writes its
 * own KND and period filters into the query object it receives, so the caller's object is changed
 * afterwards.
 */
using System;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_03_01;
using LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public abstract class InfoFactory<T>
    {
		private ITaxDalFacade _dalFacade;
		private ITaxUoWService  _uowService;
	    private Дефляторы __дефляторы;

        /// <summary>
        /// Called only after the deflator and connection checks pass, while the unit-of-work scope
        /// is still open.
        /// </summary>
        protected abstract T FillInfo(ICompany company, IConnection connection,int year);

        /// <summary>
        /// Receives every exception raised in GetInfoForCompany, including the missing-deflator and
        /// missing-connection ones; its result is returned in place of FillInfo's.
        /// </summary>
        protected abstract T GetError(ICompany company, Exception ex);

        public InfoFactory(ITaxDalFacade dalFacade, ITaxUoWService uowService,Дефляторы дефляторы)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
	        __дефляторы = дефляторы;
        }



        protected T GetInfoForCompany(ICompany company,int year)
        {
            try
            {
	            // A year missing from the deflator table is rejected before any database work
	            // starts.
	            if (!__дефляторы.Коэффициенты.Any(д => д.Год == year))
	            {
					throw new Exception(string.Format("Отсутствует коэффициент - дефлятор для выбранного года {0}", year));
		        }
				
				
				// RequiresNew gives each company lookup its own scope, which is disposed when
				// FillInfo returns or throws.
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam()
						{
							CompanyIdentifier = company.Identifier
						}
                    ).FirstOrDefault();

                    if (connection.IsNull())
                    {
                        throw new Exception(string.Format("Для данной компании отсутствует информация о ФНС."));
                    }

                    return FillInfo(company, connection,year);
                }
            }
            catch (Exception ex)
            {
                return GetError(company, ex);
            }
        }

        protected double No_IMUR_Calculation(TaxDocumentQueryParam query)
        {
            double result = 0;

            try
            {
                var repository = _dalFacade.Repositories.DocumentRepository;
                // Overwrites any KND and period filters already set on the caller's query.
                query.KndCollection = new[] { "1152028" };
                query.PeriodCodes = new[] {
                    "33",
                    "53"
                };
                var documents = repository.Query(query,
                    _dalFacade.Includes.DocumentIncludes.IncludeContent);

                foreach (var document in documents)
                {

                    var no_imur = NO_IMUR_1_085_00_05_03_01.Create(document.Content);
                    foreach (var раздел1 in no_imur.Разделы1)
                    {
                        foreach (var раздел2 in раздел1.Разделы2)
                        {
                            // Sums Строка210 over every Разделы2 entry of every Разделы1 entry
                            // across all matching documents. If querying or parsing fails, the
                            // total gathered before the failure is returned.
                            result += раздел2.Строка210;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return result;
        }

        protected double NO_PRIB_Calculation(TaxDocumentQueryParam query)
        {
            double result = 0;

            try
            {
                var repository = _dalFacade.Repositories.DocumentRepository;
                query.KndCollection = new[] { "1151006" };
                query.PeriodCodes = new[] {
                    "15",
                    "33",
                    "43",
                    "65"
                };
                var documents = repository.Query(query, _dalFacade.Includes.DocumentIncludes.IncludeContent);

                foreach (var document in documents)
                {
                    var no_prib = NO_PRIB_1_002_00_05_06_04.Create(document.Content);
                    foreach (var раздел2 in no_prib.Раздел2)
                    {
                        // Each Раздел2 entry adds Строка010 plus Строка020. For example, entries
                        // (100, 20) and (5, 0) give 125. A failure returns what was summed so far.
                        result += раздел2.Строка010
                                        + раздел2.Строка020;
                    }
                }
            }
            catch (Exception)
            {

            }

            return result;
        }

        protected bool NO_ESHN_Calculation(TaxDocumentQueryParam query)
        {
            var repository = _dalFacade.Repositories.DocumentRepository;
            // PeriodCodes keeps whatever the caller or an earlier helper left on this query. Only
            // a count is taken, so no document content is loaded.
            query.KndCollection = new[] { "1151059" };

            return repository.QueryCount(query) > 0;
        }

        protected bool NO_NDPI_NO_AKCIZ_Calculation(TaxDocumentQueryParam query)
        {
            var result = false;

            var repository = _dalFacade.Repositories.DocumentRepository;
            // The three KND codes are tried in order, and the first code with any document returns
            // true. KndCollection is left holding the last code tried.
            query.KndCollection = new[] { "1151054" };
            result = repository.QueryCount(query) > 0;
            if (result) return result;

            query.KndCollection = new[] { "1151084" };
            result = repository.QueryCount(query) > 0;
            if (result) return result;

            query.KndCollection = new[] { "1151074" };
            result = repository.QueryCount(query) > 0;
            return result;
        }

	    protected int NO_SRCHIS_Calculation(TaxDocumentQueryParam query)
	    {
		    int? res = 0;
			try
			{
				var repository = _dalFacade.Repositories.DocumentRepository;
				// Decrements the caller's query Year, so the previous year's documents are read;
				// the change stays on the query object.
				query.Year --;
				query.KndCollection = new[] {"1110018"};
				query.PeriodCodes = new[] {"34"};
		        var documents = repository.Query(query, _dalFacade.Includes.DocumentIncludes.IncludeContent);
				var obj = new SrchisCalculator();
				var nnn = new List<string>();
		        // The list passed by ref is not read afterwards. A null result or any exception
		        // yields 0.
		        res = obj.Calculate(documents, ref nnn);
			}
			catch (Exception)
			{
				
			}

		    if (!res.HasValue) return 0;

			return res.Value;
	    }
	}
}
