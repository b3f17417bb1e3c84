/*
 * Fills two regions when a contractor card is opened: the EGRUL parameters view and the financial
 * parameters view. Each view model then gets the event's contractor getter and its cancel and save
 * registration hooks.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.Views;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Services.Module.EventHandling
{
	/// <summary>
	/// Обработчик событий открытия карточки
	/// для модуля получения сервисов и выписки ЕГРЮЛ
	/// </summary>
	class OpenContractorEventHandler : IPracticesEventHandler<OpenContractorEventArg>
	{
		/// <summary>
		/// Менеджер регионов
		/// </summary>
		protected readonly IRegionManager _regionManager;

		public OpenContractorEventHandler(IRegionManager regionManager)
		{
			_regionManager = regionManager;
		}

		#region Члены IPracticesEventHandler<OpenContractorEventArg>

		/// <summary>
		/// Обрабатывает событие открытия карточки
		/// </summary>
		/// <param name="parameter">Параметры события открытия карточки</param>
		public void Handle(OpenContractorEventArg parameter)
		{
			// Navigation runs first so the view is placed in the region before its view model is
			// fetched and set up on the next line.
			_regionManager.RequestNavigate(LANBEREL.Infrastructure.Interface.RegionsNames.EDIT_CONTRACTOR_EGRUL_REGION, ViewNames.ContractorEgrulParametersView);
			_regionManager.GetViewModel<IContractorEgrulParametersViewModel>(LANBEREL.Infrastructure.Interface.RegionsNames.EDIT_CONTRACTOR_EGRUL_REGION)
				.Setup(parameter.GetContractorFunc, parameter.AddCancelAction, parameter.AddSaveAction);

			// Repeats the navigate-then-setup sequence for the account balance region, passing the
			// same getter and hooks, so both views register into the same cancel and save actions.
			_regionManager.RequestNavigate(LANBEREL.Infrastructure.Interface.RegionsNames.EDIT_CONTRACTOR_ACCOUNT_BALANCE_REGION, ViewNames.ContractorFinParametersView);
			_regionManager.GetViewModel<IContractorFinParametersViewModel>(LANBEREL.Infrastructure.Interface.RegionsNames.EDIT_CONTRACTOR_ACCOUNT_BALANCE_REGION)
				.Setup(parameter.GetContractorFunc, parameter.AddCancelAction, parameter.AddSaveAction);
		}

		#endregion
	}
}
