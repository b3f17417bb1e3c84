/*
 * Rebuilds the reporting data of top-level tax documents that are not accepted letters, oldest
 * first, in packs of 100. Two long settings carry the total count and the processed offset across
 * runs. A run reads both settings, then works through the remaining packs, each in its own
 * suppressed scope. At the end it resets both settings to zero and stores the reporting-data
 * config version.
 */
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using System;
using System.Linq;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	public sealed class CollectReportingDataActivity : Activity
	{
		/// <summary>
		/// Both keys name long settings: the processed offset and the total document count; a
		/// stored total of zero makes the run count the documents again.
		/// </summary>
		private const string ProcessedDocumentsCount = "tax:ReportingDataProcessedDocumentsCount";
		private const string NeedToProcessDocumentsCount = "tax:ReportingDataNeedToProcessDocumentsCount";
		private const int PackValue = 100;
		private ITaxDalFacade _dalFacade;
		private ITaxUoWService _uowService;
		private IReportingDataManageService _reportingDataManageService;
		private ITaxSettingsService _settingsService;

		public CollectReportingDataActivity(ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxSettingsService settingsService,
			IReportingDataManageService reportingDataManageService)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_settingsService = settingsService;
			_reportingDataManageService = reportingDataManageService;
		}

		#region Защищенные

		protected override void InnerRun(IProgressReport progress)
		{
			TaxDocumentQueryParam queryParam = new TaxDocumentQueryParam()
			{
				OrderByCreationDate = OrderBy.Asc,
				IsTopDocument = true,
				IsAcceptedLetter = false
			};
			long processedCount = 0;
			long documentsCount =
				 _settingsService.GetSetting<long>(NeedToProcessDocumentsCount);

			processedCount = _settingsService.GetSetting<long>(ProcessedDocumentsCount);

			//если 0, значит сбрасывали НД
			if (documentsCount.Equals(0))
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
				{
					// The count uses the same filter that later drives the paging, so the pack
					// count and the offsets agree.
					documentsCount = _dalFacade.Repositories.DocumentRepository.QueryCount(queryParam);
				}

			var docsWithActualResourceCount = documentsCount - processedCount;
			// Packs are rounded up: 250 documents with 0 processed gives 250/100 = 2 with
			// remainder 50, so 3 packs at skip offsets 0, 100 and 200.
			long packsCount = docsWithActualResourceCount/PackValue;

			if (docsWithActualResourceCount%PackValue != 0)
				packsCount++;
			queryParam.TakeCount = PackValue;

			for (int i = 0; i < packsCount; i++)
			{
				// Offsets start from the stored processed count, so a resumed run skips the
				// documents that earlier runs already saved.
				queryParam.SkipCount = (int)processedCount + PackValue * i;
				using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
				{
					var rep = _dalFacade.Repositories.DocumentRepository;
					// Documents with null or empty content are dropped after the pack is read, so
					// they still use a slot in the pack but get no reporting data.
					foreach (IDocument doc in rep.Query(queryParam).ToArray().Where(d => d.Content != null && d.Content.Length > 0)) // порционная обработка
					{
						// Existing reporting data is cleared before the newly computed entries are
						// added, so a rerun replaces entries rather than adding to them.
						doc.ClearReportingDatas();
						var reportingDatas = _reportingDataManageService.GetReportingDataInfos(doc);
						foreach (var reportingData in reportingDatas)
						{
							doc.AddReportingData(reportingData.SourceID, reportingData.Value, reportingData.GroupIdentifier);
						}

						rep.Save(doc);
					}
					// Stores the skip offset of the pack just handled, then commits the pack's
					// changes.
					_settingsService.SaveSetting<long>(ProcessedDocumentsCount, (long) queryParam.SkipCount);
					scope.Commit();
				}
			}

			// Both counters return to zero, so the next run counts the documents again from
			// scratch.
			_settingsService.SaveSetting(NeedToProcessDocumentsCount, (long)0);
			_settingsService.SaveSetting<long>(ProcessedDocumentsCount, 0);
			_settingsService.SaveSetting("tax:ReportingDataManageConfigVersion", _reportingDataManageService.Config.Version.ToString());
		}

		#endregion
	}
}
