/*
 * Deletes a contractor, first dropping its live routes when it is not an inner contractor. For
 * each route not yet in InvalidRate3Drop, it loads the route's connection in a short read-only
 * scope. It then builds a per-route activity through the injected function and runs it with the
 * same progress reporter. The whole removal stops if any such activity halts or does not complete.
 * The contractor is deleted in its own read-write scope only after every route passes.
 */
namespace LANBEREL.Edo.LogicLayer.Activities
{
	using System;
	using System.Linq;
	using Repository.Enums;
	using LANBEREL.Repository.ProgressReport;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.Activities.Enums;
	using DAL;
	using DAL.Entities;
	using DAL.Enums;
	using Services;
	using UnitOfWork;

	/// <summary>
	/// Удаление контрагента
	/// </summary>
	internal class ContractorRemoveActivity : Activity
	{
		/// <summary>
		/// Сервис UoW
		/// </summary>
		protected readonly IEdoUoWService _uowService;

		/// <summary>
		/// Фасад для отправки запросов в БД
		/// </summary>
		protected readonly IEdoDalFacade _dalFacade;

		/// <summary>
		/// Сервис для работы с контрагентами
		/// </summary>
		protected readonly ICounterAgentWcfService _contractorsService;

		/// <summary>
		/// Функция получения ативности отправки приглашения
		/// </summary>
		protected readonly Func<IContractingParty, IConnection, IActivity> _getRejectInviteActivityFunc;

		/// <summary>
		/// Контрагент
		/// </summary>
		protected readonly IContractingParty _contractor;

		/// <summary>
		/// Удаление контрагента
		/// </summary>
		public ContractorRemoveActivity(
			IEdoUoWService uowService,
			IEdoDalFacade dalFacade,
			ICounterAgentWcfService contractorsService,
			Func<IContractingParty, IConnection, IActivity> getRejectInviteActivityFunc,
			IContractingParty contractor)
		{
			this._uowService = uowService;
			this._dalFacade = dalFacade;
			this._contractorsService = contractorsService;
			this._getRejectInviteActivityFunc = getRejectInviteActivityFunc;
			this._contractor = contractor;
		}

		/// <summary>
		/// Внутренняя реализация запуска
		/// </summary>
		protected override void InnerRun(IProgressReport progress)
		{
			// The null check is made at run time rather than in the constructor, so a null
			// contractor fails only when the activity runs.
			if (this._contractor == null)
			{
				throw new Exception("Не указан контрагент");
			}

			progress.ReportProgress("Удаление контрагента...");

			// если не внутренний контрагент
			if (!this._contractorsService.IsInnerContractor(this._contractor))
			{
				// отправка на удаление роутов
				foreach (IContractorRoute route in this._contractor.Routes.Where(r => r.State != ContractorRouteState.InvalidRate3Drop).ToArray())
				{
					// The filter above skips routes already in InvalidRate3Drop. ToArray fixes the
					// list before any child activity runs, so changes the child makes to the
					// contractor do not disturb this loop.
					IConnection connection;
					using (this._uowService.GetReadonlyScope())
					{
						// First throws if no connection has the route's identifier. The read-only
						// scope closes before the child activity runs.
						connection = this._dalFacade.Repositories.ConnectionRepository.Query(new Edo.DAL.EdoConnectionQueryParam { Identifier = route.ConnectionIdentifier }).First();
					}

					progress.ReportProgress(string.Format("Удаление маршрута {0}...", connection.Company.TitleWithComment));

					IActivity dropInviteActivity = this._getRejectInviteActivityFunc(this._contractor, connection);
					dropInviteActivity.Run(progress);

					// Stops at the first route whose activity halted or ended in any status other
					// than Completed. The contractor is then not deleted, and work already
					// committed by earlier route activities is not undone here.
					if ((dropInviteActivity.IsHalted) || (dropInviteActivity.RunningStatus != ActivityRunningStatus.Completed))
					{
						this.Halt();
						return;
					}
				}
			}

			// удаление контрагента
			using (IUnitOfWorkScope scope = this._uowService.GetReadWriteScope(false))
			{
				// Inner contractors reach this step directly, without any route being dropped.
				this._dalFacade.Repositories.ContractingPartyRepository.Delete(this._contractor);
				scope.Commit();
			}

			progress.ReportProgress("Удаление завершено.");
		}
	}
}
