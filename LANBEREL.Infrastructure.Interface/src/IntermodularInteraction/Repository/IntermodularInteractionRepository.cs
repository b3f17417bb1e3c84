/*
 * Keeps an in-memory list of interaction actions registered per module and object type, and
 * returns the ones that apply to a request. RegisterInteractionFor appends entries.
 * GetInteractionActionsFor scans them in registration order, filtering by module, by object type
 * and by each entry's optional CanInteract check against the request arguments.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Entities;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Interface.IntermodularInteraction.Repository
{
	public class IntermodularInteractionRepository : IIntermodularInteractionRepository
	{
		private struct RegistrationInfo
		{
			public ModuleType Module { get; set; }

			public IntermodularObjectTypes ObjectType { get; set; }

			public IInteractionAction InteractionAction { get; set; }

			public ICanInteractionAction CanInteractionAction { get; set; }
		}

		private List<RegistrationInfo> _registrationInfos;

		public IntermodularInteractionRepository()
		{
			_registrationInfos = new List<RegistrationInfo>();
		}

		#region Реализация IIntermodularInteractionRepository

		/// <summary>
		/// Returns a new list on each call, which is empty when no registration matches.
		/// </summary>
		public IEnumerable<IInteractionAction> GetInteractionActionsFor(
			ModuleType module,
			IntermodularObjectTypes objectType,
			IParamsCatalog<IntermodularInteractionRequestArgs> args)
		{
			var interactionActions = new List<IInteractionAction>();
			foreach (var registrationInfo in _registrationInfos)
			{
				if (registrationInfo.Module != module)
					continue;
				if (registrationInfo.ObjectType != objectType)
					continue;
				// A registration without a check always applies; otherwise CanInteract decides
				// using the request args. Duplicate registrations each add their own action to the
				// result.
				if (registrationInfo.CanInteractionAction.IsNull() ||
					registrationInfo.CanInteractionAction.CanInteract(args))
				{
					interactionActions.Add(registrationInfo.InteractionAction);
				}
			}
			return interactionActions;
		}

		public void RegisterInteractionFor(
			ModuleType module, 
			IntermodularObjectTypes objectType, 
			IInteractionAction interactionAction,
			ICanInteractionAction canInteractAction = null)
		{
			_registrationInfos.Add(new RegistrationInfo
			{
				Module = module,
				ObjectType = objectType,
				InteractionAction = interactionAction,
				CanInteractionAction = canInteractAction
			});
		}

		#endregion
	}
}
