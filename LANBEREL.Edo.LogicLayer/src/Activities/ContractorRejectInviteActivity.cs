/*
 * Breaks a contractor's invitation on one connection. It finds the route for that connection and
 * refuses a route that is missing or already in InvalidRate3Drop. Then, in one read-write scope,
 * it loads the first Invitation exchange for the contractor and connection, runs the
 * reject-invitation processor and saves the exchange. It marks the route InvalidRate3Drop and
 * commits. If the processor halts, the activity halts with nothing saved.
 */
namespace LANBEREL.Edo.LogicLayer.Activities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.ProgressReport;
	using DAL;
	using DAL.Entities;
	using DAL.Enums;
	using Edo.Repository.Enums;
	using Exchange.Flow.UserProcessing;
	using UnitOfWork;

	/// <summary>
	/// Активность разрыва приглашения для контрагента
	/// </summary>
	internal class ContractorRejectInviteActivity : Activity, IActivity
	{
		/// <summary>
		/// Сервис UoW
		/// </summary>
		private readonly IEdoUoWService _uowService;

		/// <summary>
		/// Фасад для отправки запросов в БД
		/// </summary>
		private readonly IEdoDalFacade _dalFacade;

		/// <summary>
		/// Фабрика обработчиков ДО
		/// </summary>
		private readonly IExchangeUserProcessingFactory _exchangeUserProcessingFactory;

		/// <summary>
		/// Связь
		/// </summary>
		private readonly IConnection _connection;

		/// <summary>
		/// Контрагент
		/// </summary>
		private readonly IContractingParty _contractor;

		/// <summary>
		/// Активность разрыва приглашения контрагента
		/// </summary>
		public ContractorRejectInviteActivity(IEdoUoWService uowService, IEdoDalFacade dalFacade, IExchangeUserProcessingFactory exchangeUserProcessingFactory, IConnection connection, IContractingParty contractor)
		{
			this._uowService = uowService;
			this._dalFacade = dalFacade;
			this._exchangeUserProcessingFactory = exchangeUserProcessingFactory;
			this._connection = connection;
			this._contractor = contractor;
		}

		/// <summary>
		/// Внутренняя реализация запуска
		/// </summary>
		protected override void InnerRun(IProgressReport progress)
		{
			IContractorRoute route = this._contractor.Routes.FirstOrDefault(r => r.ConnectionIdentifier == this._connection.Identifier);

			if (route == null)
			{
				throw new Exception("Не найден маршрут для разрыва приглашения");
			}

			// InvalidRate3Drop is the state this activity sets itself, so a second run for the
			// same route fails here instead of signing another rejection.
			if (route.State == ContractorRouteState.InvalidRate3Drop)
			{
				throw new Exception("Маршрут уже разорван");
			}

			progress.ReportProgress("Формирование приглашения...");
			using (IUnitOfWorkScope scope = this._uowService.GetReadWriteScope(false))
			{
				IDocumentExchange invite = this._dalFacade.Repositories.DocumentExchangeRepository
					.Query(
						new Edo.DAL.EdoExchangeQueryParam
						{
							Types = new List<DocumentExchangeType>
							{
								DocumentExchangeType.Invitation
							},
							ContractorIdentifier = this._contractor.Identifier.ToString(),
							RelatedConnectionsIdentifiers = new List<string>
							{
								this._connection.Identifier.ToString()
							}
						}).FirstOrDefault();

				// Without a stored invitation there is nothing to sign a rejection against, and
				// the route state is left unchanged.
				if (invite == null)
				{
					throw new Exception("Не найден ДО первичного приглашения");
				}

				// подписание разрыва
				IExchangeUserProcessor processor = this._exchangeUserProcessingFactory.GetRejectInvitationProcessor();
				processor.Run(invite);

				// Returning here skips both saves and the Commit, so the route keeps its previous
				// state.
				if (processor.IsHalted)
				{
					this.Halt();
					return;
				}

				this._dalFacade.Repositories.DocumentExchangeRepository.Save(invite);

				// разрыв маршрута
				route.State = ContractorRouteState.InvalidRate3Drop;
				// The new state does not depend on the old one: any state other than
				// InvalidRate3Drop becomes InvalidRate3Drop. The route is persisted by saving the
				// whole contractor.
				this._dalFacade.Repositories.ContractingPartyRepository.Save(this._contractor);

				// Commit covers both the exchange save and the contractor save made inside this
				// scope.
				scope.Commit();
			}
		}
	}
}
