/*
 * Re-invites a contractor on one connection. InnerRun finds the contractor's route for that
 * connection and refuses a route that is missing or already Active. It then opens one read-write
 * unit-of-work scope, loads the first Invitation exchange for this contractor and connection, and
 * runs the accept-invitation processor on it. It saves the exchange and the new route state, then
 * commits. If the processor halts, the activity halts before anything is saved.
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
	/// Активность повторного приглашения для контрагента
	/// </summary>
	internal class ContractorReInviteActivity : Activity, IActivity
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
		/// Активность повторного приглашения контрагента
		/// </summary>
		public ContractorReInviteActivity(IEdoUoWService uowService, IEdoDalFacade dalFacade, IExchangeUserProcessingFactory exchangeUserProcessingFactory, IConnection connection, IContractingParty contractor)
		{
			// Dependencies are stored without null checks, so a null contractor or connection only
			// fails when InnerRun dereferences it.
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
			// Routes are matched by connection identifier, and only the first match is used. No
			// match leads to the exception below.
			IContractorRoute route = this._contractor.Routes.FirstOrDefault(r => r.ConnectionIdentifier == this._connection.Identifier);

			if (route == null)
			{
				throw new Exception("Не найден маршрут для приглашения");
			}

			// A route already in Active state is not re-invited.
			if (route.State == ContractorRouteState.Active)
			{
				throw new Exception("Маршрут уже настроен");
			}

			progress.ReportProgress("Формирование приглашения...");
			// The query, the processing and both saves share this one read-write scope, so the
			// single Commit at the end covers them together.
			using (IUnitOfWorkScope scope = this._uowService.GetReadWriteScope(false))
			{
				// The invitation is filtered by type Invitation, the contractor identifier and the
				// connection identifier, all passed as strings. If several match, the first one
				// returned is processed.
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
				
				if (invite == null)
				{
					throw new Exception("Не найден ДО первичного приглашения");
				}

				// подписание подтверждения уже настроенного маршрута
				IExchangeUserProcessor processor = this._exchangeUserProcessingFactory.GetAcceptInvitationProcessor();
				processor.Run(invite);

				// A halted processor returns before Save and Commit, so neither the exchange nor
				// the route change is saved here.
				if (processor.IsHalted)
				{
					this.Halt();
					return;
				}

				this._dalFacade.Repositories.DocumentExchangeRepository.Save(invite);

				// изменение состояния маршрута
				route.State = route.State == ContractorRouteState.Broken ? ContractorRouteState.Active : ContractorRouteState.NoMyCertificate;
				// Persists the route state set just above through its owning contractor. Broken
				// becomes Active, and any other non-Active state, for example NoMyCertificate,
				// becomes NoMyCertificate.
				this._dalFacade.Repositories.ContractingPartyRepository.Save(this._contractor);

				scope.Commit();
			}
		}
	}
}
