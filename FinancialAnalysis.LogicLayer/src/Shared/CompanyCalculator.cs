/*
 * Builds typed financial-analysis reports for one company from its accounting report documents.
 * The constructor reloads each document with its content and records load errors or empty-content
 * errors. GetReport parses the documents once and keeps one report per reporting year, walking
 * back from the latest year. It then runs the validator registered for the requested type and
 * passes the parsed reports to that type's activator delegate. An error at any stage yields an
 * error report instead of data, and error reports and empty reports are stored per type in
 * _reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace FinancialAnalysis.LogicLayer.Shared
{
	internal class CompanyCalculator : ICompanyCalculator
	{
		private ICompany _company;
		private IEnumerable<IDocument> _documents;
		private List<NO_BUHOTCH_1_105_00_05_05_01> _noBuhOtch;
		/// <summary>
		/// CreateReport casts each entry to a Func from the parsed reports to a sequence of the key
		/// type, so a delegate of another shape throws there and is turned into an error report.
		/// </summary>
		private Dictionary<Type, Delegate> _reportActivator;
		/// <summary>
		/// Document-level errors are shared by every report type, so once this list is non-empty,
		/// every GetReport call returns an error report.
		/// </summary>
		private List<string> _erorrs;
		private Dictionary<Type, FinancialAnalysis.LogicLayer.Shared.NO_BUHOTCH_Validator> _validators;
		private Dictionary<Type, List<string>> _validationResults;
		private Dictionary<Type, object> _reports;

		private ITaxDalFacade _dalFacade;
		private ITaxUoWService _uowService;

		public CompanyCalculator(ICompany company, 
									IEnumerable<IDocument> docuemnts, 
									Dictionary<Type, Delegate> reportActivator,
									Dictionary<Type, FinancialAnalysis.LogicLayer.Shared.NO_BUHOTCH_Validator> validators,
									ITaxDalFacade dalFacade,
									ITaxUoWService uowService)
		{
			_company = company;
			_documents = docuemnts;
            _reportActivator = reportActivator;
			_validators = validators;
			
			_dalFacade = dalFacade;
			_uowService = uowService;

			_reports = new Dictionary<Type, object>();
			_validationResults = new Dictionary<Type, List<string>>();

			ValidateDocuments();
		}

		public ICompanyReport<T> GetReport<T>()
		{
			var t = typeof(T);

			if (_reports.ContainsKey(t)) return (ICompanyReport<T>)_reports[t];

			if (_erorrs.Count > 0)
				return CreateErrorReport<T>(_erorrs);

			// Null means the documents have not been parsed yet; the parsed list is then reused
			// for every report type.
			if(_noBuhOtch.IsNull())
			{
				MapDocuments();
				if (_erorrs.Count > 0)
					return CreateErrorReport<T>(_erorrs);

				if(_noBuhOtch.Count == 0)
				{
					var r = new CompanyReport<T>(_company, Enumerable.Empty<T>());
					_reports[t] = r;
					return r;
				}
			}

			// Results are kept per type, so each type's validator runs over the parsed reports at
			// most once per calculator.
			if(!_validationResults.ContainsKey(typeof(T)))
				ValidateDeclarations<T>();

			var errors = _validationResults[typeof(T)];
			if (errors.Count > 0)
			{
				return CreateErrorReport<T>(errors);
			}

            return CreateReport<T>();
		}

		private void ValidateDocuments()
		{
			_erorrs = new List<string>();
			try
			{
				// ToList forces every Reload to run inside the suppressed-transaction scope; a
				// deferred Select would run only after the scope is disposed.
				using(_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
				{
					var dr = _dalFacade.Repositories.DocumentRepository;
					_documents = _documents.Select(e => dr.Reload(e, _dalFacade.Includes.DocumentIncludes.IncludeContent))
											.ToList();
				}

				foreach(var doc in _documents)
				{
					if (doc.Content.Length == 0)
						_erorrs.Add(string.Format("Содержимое документа {0} отсутствует.", doc.OriginalName));
				}
			}
			catch (Exception e)
			{
				_erorrs.Add(e.Message);
			}
		}

		private ICompanyReport<T> CreateReport<T>()
		{
            var t = typeof(T);
			var errors = _validationResults[typeof(T)];
			
            if (!_reportActivator.ContainsKey(t))
			{
				// The message is added to the stored validation list for this type, not to the
				// shared document errors.
				errors.Add(string.Format("Не известный тип отчета {0}", t));
				return CreateErrorReport<T>(errors);
			}
			
			try
			{
                var activator = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<T>>)_reportActivator[typeof(T)];
				var rep = activator(_noBuhOtch);                
				return new CompanyReport<T>(_company, rep);
			}
			catch(Exception e)
			{
				errors.Add(e.Message);

				return CreateErrorReport<T>(errors);
			}			
		}

		private ICompanyReport<T> CreateErrorReport<T>(IEnumerable<string> errors)
		{
			var r = new CompanyReport<T>(_company, errors);

			_reports[typeof(T)] = r;

			return r;
		}

		private void ValidateDeclarations<T>()
		{
			var t = typeof(T);
			var errors = new List<string>();
			_validationResults[t] = errors;
			if (_validators.ContainsKey(t))
			{
				var validator = _validators[t];
				foreach (var noBuhOtch in _noBuhOtch)
				{
					var r = validator.Validate(noBuhOtch);
					errors.AddRange(r);
				}
			}
		}

		private void MapDocuments()
		{
			_noBuhOtch = new List<NO_BUHOTCH_1_105_00_05_05_01>();
			foreach(var doc in _documents)
			{
				try
				{
					var obj = NO_BUHOTCH_1_105_00_05_05_01.Create(doc.Content);	
					
					_noBuhOtch.Add(obj);
				}
				catch(Exception e)
				{
					_erorrs.Add(string.Format("Ошибка при формировании отчета в документе {0} ({1}).", doc.OriginalName, e.Message));
				}
			}

            // Grouping by year only happens when every document parsed without error.
            if (_erorrs.Count == 0)
			{
				var groups = _noBuhOtch.GroupBy(e => e.ОтчетныйГод).OrderByDescending(e => e.Key);
				var maingroup = groups.FirstOrDefault();
				if (maingroup.IsNull())
					return;

				// ToList enumerates the iterator at once, so a duplicate-year error lands in
				// _erorrs before GetReport checks it. For example, years 2022, 2021 and 2021 give
				// groups ordered 2022 then 2021; 2022 is yielded, the 2021 group holds two
				// reports, and the error is recorded.
				_noBuhOtch = GetDocsForCalculation(groups.Skip(1), maingroup).ToList();
			}
        }

		private IEnumerable<NO_BUHOTCH_1_105_00_05_05_01> GetDocsForCalculation(IEnumerable<IGrouping<int, NO_BUHOTCH_1_105_00_05_05_01>> groups, 
																				IGrouping<int, NO_BUHOTCH_1_105_00_05_05_01> maingroup)
		{
			// The recursion yields the first report of each group in descending year order and
			// stops at the first group holding more than one. Gaps are allowed, so years 2022 and
			// 2020 are both yielded.
			NO_BUHOTCH_1_105_00_05_05_01 item = maingroup.First();
			if(maingroup.Count() > 1)
			{
				_erorrs.Add(string.Format("В системе найдено более 1 документа за {0} год", item.ОтчетныйГод));
				yield break;
			}
			yield return item;

			maingroup = groups.FirstOrDefault();
			if (maingroup.IsNotNull())
			{
				foreach (var doc in GetDocsForCalculation(groups.Skip(1), maingroup))
				{
					yield return doc;
				}
			}
		}
    }
}
