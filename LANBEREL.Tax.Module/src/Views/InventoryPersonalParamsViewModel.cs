/*
 * View model for a dialog that enters or edits the requisites of a transaction participant, either
 * an individual or an organization. It learns its target from event aggregator events. An add
 * event supplies a RequisitesPerson collection to append to. Edit events supply an existing record
 * to overwrite. Contractor events fill the fields from a chosen contractor. On close, the bound
 * fields are validated, copied into the target and the stored continuation is invoked. Either
 * close command unsubscribes the handlers and sets CanCloseDialog so the hosting dialog can close.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace LANBEREL.Tax.Module.Views
{
	public sealed class InventoryPersonalParamsViewModel : WithCommandsViewModel, IInventoryPersonalParamsViewModel
	{
		/// <summary>
		/// Record being edited in place. The handlers never leave both this and _legalInfo
		/// non-null, because each one that sets one clears the other.
		/// </summary>
		private RequisitePerson<InformationAboutIndividual>	_individualInfo;
		private RequisitePerson<InformationAboutOrganization> _legalInfo;
		/// <summary>
		/// When non-null, CloseView appends a new entry to this collection and does not write into
		/// _individualInfo or _legalInfo.
		/// </summary>
		private RequisitesPerson	_requisitesPerson;
		/// <summary>
		/// Callback taken from the latest handled event. It runs after a successful save and is
		/// skipped by CloseWithoutSave.
		/// </summary>
		private Action				_continuation;
		private IEventAggregator	_eventAggregator;
		private IHostContentFactory	_hostfactory;
		private IRegionManager		_regionManager;
		private IUnityContainer		_container;

		public InventoryPersonalParamsViewModel(IEventAggregator eventAggregator,
			IHostContentFactory hostfactory,
			IRegionManager regionManager,
			IUnityContainer container)
		{
			_regionManager = regionManager;
			_hostfactory = hostfactory;
			_eventAggregator = eventAggregator;
			_container = container;

			// The error store and DialogRequest are created before the commands and subscriptions,
			// which use them.
			_errorsInfo = new ViewModelErrorsInfo();
			DialogRequest = new CanCloseUserDialogRequestt();

			ConfigureCommands();
			// Subscriptions live from construction until CloseView succeeds or CloseWithoutSave
			// runs.
			SubscribeEvents();
		}

		string IDataErrorInfo.Error { get { return _errorsInfo.Error; } }

		string IDataErrorInfo.this[string columnName] { get { return _errorsInfo[columnName]; } }


		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		/// <summary>
		/// With KeepAlive and IsNavigationTarget both false, a navigated instance is not reused.
		/// </summary>
		public bool KeepAlive { get { return false; } }

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback) { continuationCallback(true); }

		public bool IsNavigationTarget(NavigationContext navigationContext) { return false; }

		public void OnNavigatedFrom(NavigationContext navigationContext) { }

		public void OnNavigatedTo(NavigationContext navigationContext) { }

		/// <summary>
		/// Also true after a contractor event, since those handlers set _legalInfo or
		/// _individualInfo even when the save appends to _requisitesPerson.
		/// </summary>
		public bool IsEditMode { get { return _legalInfo.IsNotNull() == true || _individualInfo.IsNotNull() == true; } }

		private bool _canCloseDialog;
		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			set { _canCloseDialog = value; RaisePropertyChanged(() => CanCloseDialog); }
		}

		private bool	_isIndividual;
		public bool IsIndividual
		{
			get { return _isIndividual; }
			set { _isIndividual = value; RaisePropertyChanged(() => IsIndividual); }
		}

		private bool		_isLegal;
		public bool IsLegal
		{
			get { return _isLegal; }
			set { _isLegal = value; RaisePropertyChanged(() => IsLegal); }
		}

		private IEnumerable<ParticipantTransactionRole>	_roleCollection;
		/// <summary>
		/// Caches every ParticipantTransactionRole value on first read.
		/// </summary>
		public IEnumerable<ParticipantTransactionRole> RolesCollection { get { if (_roleCollection.IsNull()) { _roleCollection = ((ParticipantTransactionRole[])Enum.GetValues(typeof(ParticipantTransactionRole))); } return _roleCollection; } }

		private ParticipantTransactionRole _role;
		public ParticipantTransactionRole Role
		{
			get { return _role; }
			set { _role = value; RaisePropertyChanged(() => Role); }
		}

		private string	_innIndividual;
		public string InnIndividual
		{
			get { return _innIndividual; }
			set { _innIndividual = value; RaisePropertyChanged(() => InnIndividual); }
		}

		private string	_innLegal;
		public string InnLegal
		{
			get { return _innLegal; }
			set { _innLegal = value; RaisePropertyChanged(() => InnLegal); }
		}

		private string	_kpp;
		public string Kpp
		{
			get { return _kpp; }
			set { _kpp = value; RaisePropertyChanged(() => Kpp); }
		}

		private string	_name;
		public string Name
		{
			get { return _name; }
			set { _name = value; RaisePropertyChanged(() => Name); }
		}

		private string	_surname;
		public string Surname
		{
			get { return _surname; }
			set { _surname = value; RaisePropertyChanged(() => Surname); }
		}

		private string	_patronymic;
		public string Patronymic
		{
			get { return _patronymic; }
			set { _patronymic = value; RaisePropertyChanged(() => Patronymic); }
		}

		private string	_orgFullName;
		public string OrgFullName
		{
			get { return _orgFullName; }
			set { _orgFullName = value; RaisePropertyChanged(() => OrgFullName); }
		}

		/// <summary>
		/// Backs the IDataErrorInfo members. Validate fills it, and ClearErrorsInfo empties it
		/// whenever the kind switches.
		/// </summary>
		IViewModelErrorsInfo _errorsInfo;

		#region Methods

		private void ConfigureCommands()
		{
			// The dictionary keys are the names the view binds its commands to.
			_commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseView, CanCloseView));
			_commands["CloseWithoutSaveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseWithoutSave, CanCloseWithoutSave));
			_commands["SetLegalCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SetLegal, CanSetLegal));
			_commands["SetIndividualCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SetIndividual, CanSetIndividual));
			_commands["AddFromContractors"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OpenContractorsDictionary));
		}

		/// <summary>
		/// Shows the contractor list in a new host dialog, then publishes the current continuation
		/// so the contractor selection can carry it back in an AddPersonInfoFromContractorEvent.
		/// </summary>
		private void OpenContractorsDictionary()
		{
			IContractorsListViewModel viewModel = _container.Resolve<IContractorsListViewModel>();
			ContractorsListView view = new ContractorsListView(viewModel);

			BaseCanCloseContent hostContent = _hostfactory.CreateHost();
			// The host is raised before the view is registered under its RegionName.
			DialogRequest.Raise(hostContent);
			_regionManager.RegisterViewWithRegion(hostContent.RegionName, () => view);

			_eventAggregator.GetEvent<AddInfoFromContractorEvent>().Publish(_continuation);
		}

		/// <summary>
		/// Disabled while the organization kind is already selected, so repeated clicks do not wipe
		/// the error display.
		/// </summary>
		private bool CanSetLegal() { return _isLegal == false; }

		private void SetLegal()
		{
			IsLegal = true;
			IsIndividual = false;

			ClearErrorsInfo();
		}

		private bool CanSetIndividual() { return _isIndividual == false; }

		private void SetIndividual()
		{
			IsIndividual = true;
			IsLegal = false;

			ClearErrorsInfo();
		}

		/// <summary>
		/// Closing with save is enabled only once a kind has been chosen, so CreateNewRequisites
		/// always has a branch to take.
		/// </summary>
		private bool CanCloseView() { return (IsIndividual == true || IsLegal == true); }

		private void CloseView()
		{
			Validate();

			// Any validation error stops here. The dialog stays open and subscriptions stay
			// active, so the user can correct the fields and retry.
			if (_errorsInfo.Error.IsNullEmpty().Not()) { return; }

			// A collection to append to wins over an edit target. If none of the three is set,
			// nothing is saved and no continuation runs, but the dialog still closes.
			if (_requisitesPerson.IsNotNull() == true) { CreateNewRequisites(); }
			else if (_individualInfo.IsNotNull() == true) { SaveIndividualRequisites(); }
			else if (_legalInfo.IsNotNull() == true) { SaveLegalRequisites(); }

			UnsubscribeEvents();
			CanCloseDialog = true;
		}

		private bool CanCloseWithoutSave() { return true; }

		private void CloseWithoutSave()
		{
			// Discards the entered values and leaves the continuation uncalled.
			UnsubscribeEvents();
			CanCloseDialog = true;
		}

		private void SubscribeEvents()
		{
			// Each handler is passed as the same method group that UnsubscribeEvents removes, so
			// the pairs must stay in step.
			_eventAggregator.GetEvent<AddRequisitesPersonInfoEvent>().Subscribe(HandleAddRequisitesPersonInfoEvent);
			_eventAggregator.GetEvent<EditPersonInfoEvent<InformationAboutIndividual>>().Subscribe(HandleEditIndividualInfo);
			_eventAggregator.GetEvent<EditPersonInfoEvent<InformationAboutOrganization>>().Subscribe(HandleEditLegalInfo);
			_eventAggregator.GetEvent<AddPersonInfoFromContractorEvent<InformationAboutIndividual>>().Subscribe(HandleAddFromContractorIndividualInfo);
			_eventAggregator.GetEvent<AddPersonInfoFromContractorEvent<InformationAboutOrganization>>().Subscribe(HandleAddFromContractorLegalInfo);
		}

		private void UnsubscribeEvents()
		{
			_eventAggregator.GetEvent<AddRequisitesPersonInfoEvent>().Unsubscribe(HandleAddRequisitesPersonInfoEvent);
			_eventAggregator.GetEvent<EditPersonInfoEvent<InformationAboutIndividual>>().Unsubscribe(HandleEditIndividualInfo);
			_eventAggregator.GetEvent<EditPersonInfoEvent<InformationAboutOrganization>>().Unsubscribe(HandleEditLegalInfo);
			_eventAggregator.GetEvent<AddPersonInfoFromContractorEvent<InformationAboutIndividual>>().Unsubscribe(HandleAddFromContractorIndividualInfo);
			_eventAggregator.GetEvent<AddPersonInfoFromContractorEvent<InformationAboutOrganization>>().Unsubscribe(HandleAddFromContractorLegalInfo);
		}

		private void HandleAddRequisitesPersonInfoEvent(AddRequisitesPersonInfoEvent args)
		{
			_requisitesPerson = args.Requisites;
			_continuation = args.Continuation;

			// Clears any edit target from an earlier event so that CloseView appends to the new
			// collection.
			_legalInfo = null;
			_individualInfo = null;

			RaisePropertyChanged(() => IsEditMode);
		}

		private void HandleEditLegalInfo(EditPersonInfoEvent<InformationAboutOrganization> args)
		{
			_legalInfo = args.RequisiteToEdit;
			_individualInfo = null;

			_continuation = args.Continuation;

			MapLegalInfoToUI(_legalInfo);

			RaisePropertyChanged(() => IsEditMode);
		}

		private void HandleEditIndividualInfo(EditPersonInfoEvent<InformationAboutIndividual> args)
		{
			_individualInfo = args.RequisiteToEdit;
			_legalInfo = null;

			_continuation = args.Continuation;

			MapIndividualInfoToUI(_individualInfo);

			RaisePropertyChanged(() => IsEditMode);
		}

		/// <summary>
		/// When a contractor arrives during an edit of the same kind, only its values are shown and
		/// the edited record stays the target. Otherwise, without a prior add event, an empty
		/// RequisitesPerson is made here. CloseView then adds a new entry to it instead of writing
		/// back into the contractor's record.
		/// </summary>
		private void HandleAddFromContractorLegalInfo(AddPersonInfoFromContractorEvent<InformationAboutOrganization> args)
		{
			if (_requisitesPerson == null && _legalInfo != null)
			{
				_continuation = args.Continuation;
				MapLegalInfoToUI(args.Requisite);
				return;
			}

			// A collection set by an earlier add event is kept. For example, after an add event
			// followed by an organization contractor, CloseView still appends a new organization
			// entry to that collection.
			if (_requisitesPerson == null) { _requisitesPerson = new RequisitesPerson(); }

			_legalInfo = args.Requisite;
			_individualInfo = null;

			_continuation = args.Continuation;

			MapLegalInfoToUI(_legalInfo);

			RaisePropertyChanged(() => IsEditMode);
		}

		private void HandleAddFromContractorIndividualInfo(AddPersonInfoFromContractorEvent<InformationAboutIndividual> args)
		{
			if (_requisitesPerson == null && _individualInfo != null)
			{
				_continuation = args.Continuation;
				MapIndividualInfoToUI(args.Requisite);
				return;
			}

			if (_requisitesPerson == null) { _requisitesPerson = new RequisitesPerson(); }

			_individualInfo = args.Requisite;
			_legalInfo = null;

			_continuation = args.Continuation;

			MapIndividualInfoToUI(_individualInfo);

			RaisePropertyChanged(() => IsEditMode);
		}

		private void SaveLegalRequisites()
		{
			MapLegalInfoFromUI(_legalInfo);

			if (_continuation.IsNotNull()) { _continuation.Invoke(); }
		}

		private void SaveIndividualRequisites()
		{
			MapIndividualInfoFromUI(_individualInfo);

			if (_continuation.IsNotNull()) { _continuation.Invoke(); }
		}

		/// <summary>
		/// Builds a fresh record of the selected kind from the fields, appends it to the matching
		/// list of _requisitesPerson, then invokes the continuation.
		/// </summary>
		private void CreateNewRequisites()
		{
			if (IsIndividual == true)
			{
				RequisitePerson<InformationAboutIndividual> requisites = new RequisitePerson<InformationAboutIndividual>();
				MapIndividualInfoFromUI(requisites);

				_requisitesPerson.RequisitesIndividual.Add(requisites);
			}
			else if (IsLegal == true)
			{
				RequisitePerson<InformationAboutOrganization> requisites = new RequisitePerson<InformationAboutOrganization>();
				MapLegalInfoFromUI(requisites);
				_requisitesPerson.RequisitesOrg.Add(requisites);
			}

			if (_continuation.IsNotNull()) { _continuation.Invoke(); }
		}

		private void MapLegalInfoToUI(RequisitePerson<InformationAboutOrganization> legalInfo)
		{
			// Switches the kind first. SetLegal clears errors and refreshes bindings before the
			// fields are filled. Individual fields from an earlier entry are left as they were.
			SetLegal();

			InnLegal = legalInfo.InformationAbout.Inn;
			Kpp = legalInfo.InformationAbout.Kpp;
			OrgFullName = legalInfo.InformationAbout.FullName;
			Role = legalInfo.Role;
		}

		/// <summary>
		/// Writes the fields into the given record in place, so an edited record changes for any
		/// holder of the same reference.
		/// </summary>
		private void MapLegalInfoFromUI(RequisitePerson<InformationAboutOrganization> legalInfo)
		{
			legalInfo.Role = Role;
			legalInfo.InformationAbout.Inn = InnLegal;
			legalInfo.InformationAbout.Kpp = Kpp;
			legalInfo.InformationAbout.FullName = OrgFullName;
		}

		private void MapIndividualInfoToUI(RequisitePerson<InformationAboutIndividual> individualInfo)
		{
			// Switches the kind first, as MapLegalInfoToUI does, then copies the role, identifier
			// and the three name parts.
			SetIndividual();
			Role = individualInfo.Role;
			InnIndividual = individualInfo.InformationAbout.Inn;
			FIO fio = individualInfo.InformationAbout.Fio;
			Name = fio.Name;
			Surname = fio.Surname;
			Patronymic = fio.Patronymic;
		}

		private void MapIndividualInfoFromUI(RequisitePerson<InformationAboutIndividual> individualInfo)
		{
			individualInfo.Role = Role;
			individualInfo.InformationAbout.Inn = InnIndividual;
			individualInfo.InformationAbout.Fio.Name = Name;
			individualInfo.InformationAbout.Fio.Surname = Surname;
			individualInfo.InformationAbout.Fio.Patronymic = Patronymic;
		}

		private void ClearErrorsInfo()
		{
			_errorsInfo.Clear();

			// Re-raising every property makes bindings query the IDataErrorInfo indexer again, so
			// cleared errors disappear from the view.
			UpdateAllProperties();
		}

		private void UpdateAllProperties()
		{
			// Reflection over all public properties, including command and state properties. Each
			// one raises a change notification.
			foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
			{
				RaisePropertyChanged(property.Name);
			}
		}

		private void Validate()
		{
			// Starts from an empty store so that errors from a previous close attempt do not block
			// this one.
			ClearErrorsInfo();

			// Only emptiness is checked. Patronymic and Role are never validated, and the fields
			// of the kind not selected are ignored.
			if (IsIndividual == true)
			{
				if (InnIndividual.IsNullEmpty() == true) { _errorsInfo[() => InnIndividual] = "Неверный ИНН"; }
				if (Name.IsNullEmpty() == true) { _errorsInfo[() => Name] = "Неверное имя"; }
				if (Surname.IsNullEmpty() == true) { _errorsInfo[() => Surname] = "Неверная фамилия"; }
			}

			if (IsLegal == true)
			{
				if (InnLegal.IsNullEmpty() == true) { _errorsInfo[() => InnLegal] = "Неверный ИНН"; }
				if (Kpp.IsNullEmpty() == true) { _errorsInfo[() => Kpp] = "Неверный КПП"; }
				if (OrgFullName.IsNullEmpty() == true) { _errorsInfo[() => OrgFullName] = "Неверное название организации"; }
			}

			// Refreshes bindings after all errors are recorded so that the view shows them
			// together.
			UpdateAllProperties();
		}

		#endregion Methods
	}
}
