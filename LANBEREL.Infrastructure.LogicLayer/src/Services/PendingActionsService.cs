/*
 * Saves, lists and deletes pending actions through the DAL facade's repository, each operation
 * inside its own unit-of-work scope. Listing wraps each entity in a read-only adapter that exposes
 * the identifier, type and params. Callers therefore receive IPendingActionInfo rather than DAL
 * entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.LogicLayer.Services {
	public class PendingActionsService : IPendingActionsService {
		#region .ctor
		public PendingActionsService(IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade) {
			_uowService = uowService;
			_dalFacade = dalFacade;
		}
		#endregion

		#region Private Members
		private IInfrastructureUoWService _uowService;
		private IInfrastructureDalFacade _dalFacade;
		#endregion

		#region Services Members
		public IEnumerable<IPendingActionInfo> GetActionInfoByType( PendingActionType type ) {
			using (_uowService.GetScope()) {
				// Select is deferred, so Map wraps each entity only when the caller enumerates the
				// result.
				return _dalFacade.Repositories.PendingActionRepository.Query( _dalFacade.Specifications.PendingActionSpecificationsSet.ByType(type) ).Select( Map );
			}
		}

		public void RemoveAction( IPendingActionInfo info ) {
			using(IUnitOfWorkScope us = _uowService.GetScope()) {
				var actionsRepository = _dalFacade.Repositories.PendingActionRepository;
				// Queries all actions and takes the one with the matching identifier. First throws
				// InvalidOperationException when nothing matches, so removing an action that is
				// already gone fails before Delete.
				IPendingAction action = actionsRepository.Query( _dalFacade.Specifications.PendingActionSpecificationsSet.All ).First( e => e.Identifier == info.Identifier );
				actionsRepository.Delete( action );

				us.Commit();
			}

		}

		public void AddAction( PendingActionType type, string param) {
			// Unlike the other two methods, this scope explicitly asks for a transaction.
			using(IUnitOfWorkScope us = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateTransaction)) {
				var actionRepository = _dalFacade.Repositories.PendingActionRepository;
				var action = actionRepository.CreateNew().SetParams( type, param ).Done();

				actionRepository.Save( action );

				us.Commit();
			}
		}
		#endregion

		#region Private
		/// <summary>
		/// Reads through to the wrapped entity on every access, so it shows the entity's current
		/// values rather than a snapshot.
		/// </summary>
		private class InfoAdapter : IPendingActionInfo {
			private IPendingAction _action;
			public InfoAdapter( IPendingAction pendeingAction ) {
				_action = pendeingAction;
			}
			#region Members
			public Guid Identifier {
				get { return _action.Identifier; }
			}
			public PendingActionType Type {
				get { return _action.Type; }
			}
			public string Params {
				get { return _action.Params; }
			}
			#endregion
		}
		private IPendingActionInfo Map(IPendingAction arg) {
			return new InfoAdapter(arg);
		}
		#endregion
	}
}
