/*
 * Provides a dialog view and view model for editing a requisites record: OKPO, OKTMO and OKVED
 * values, bank name, BIK and two accounts. ConfigureViewModel must be called before use. It stores
 * the errors store, the save callback and the record, builds two dictionary pickers from XML files
 * whose message callback raises ErrorDialog, and copies the record's values into bindable
 * properties. Save copies the values back, validates the record and writes the first message per
 * field into the shared errors store. It also requires the bank fields to be filled together. On
 * success the callback receives the record, or null when every field is blank, and CanCloseDialog
 * is set; otherwise the properties are announced again so bindings reread their errors.
 */
namespace LANBEREL.Edo.Module.Views
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Regions;
	using LANBEREL.Edo.DAL.Entities;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.Validation;
	using LANBEREL.Utility.Interactions;
	using LANBEREL.Utility.MVVM;

	/// <summary>
	/// Interaction logic for RequisitesView.xaml
	/// </summary>
	internal partial class RequisitesView : BaseView<IRequisitesViewModel>
	{
		public RequisitesView(IRequisitesViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}

	internal class RequisitesViewModel : WithCommandsViewModel, IRequisitesViewModel
	{
		protected bool _canCloseDialog;
		private IViewModelErrorsInfo _errorsInfo;
		protected Action<IRequisites> _saveAction;
		private IRequisites _requisites;
		private string _okpo;
		private string _bankName;
		private string _bik;
		private string _account;
		private IDictionaryViewModel _dictionaryOKTMOViewModel;
		private IDictionaryViewModelFactory _dictionaryViewModelFactory;
		private IDictionaryViewModel _dictionaryOKVEDViewModel;
		private string _korrAccount;

		/// <summary>
		/// ErrorDialog is created before any picker exists, since the pickers' callbacks raise it.
		/// </summary>
		public RequisitesViewModel(IDictionaryViewModelFactory dictionaryViewModelFactory)
			: base()
		{
			_dictionaryViewModelFactory = dictionaryViewModelFactory;
			this.ErrorDialog = new UserDialogRequest();
			ConfigureCommands();
		}

		#region IRequisitesViewModel Members

		public string Error
		{
			get
			{
				return _errorsInfo.Error;
			}
		}

		/// <summary>
		/// Returns an empty message until ConfigureViewModel supplies the errors store.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				if (_errorsInfo == null)
				{
					return string.Empty;
				}

				return _errorsInfo[columnName];
			}
		}

		public bool KeepAlive
		{
			get
			{
				return false;
			}
		}

		public bool CanCloseDialog
		{
			get
			{
				return _canCloseDialog;
			}

			protected set
			{
				_canCloseDialog = value;
				this.RaisePropertyChanged(() => this.CanCloseDialog);
			}
		}

		/// <summary>
		/// Replaced by a new picker on each ConfigureViewModel call; its SelectedValue, not a
		/// string property, holds the record's OKTMO.
		/// </summary>
		public IDictionaryViewModel DictionaryOKTMOViewModel
		{
			get
			{
				return _dictionaryOKTMOViewModel;
			}

			set
			{
				_dictionaryOKTMOViewModel = value;
				this.RaisePropertyChanged(() => this.DictionaryOKTMOViewModel);
			}
		}

		public IDictionaryViewModel DictionaryOKVEDViewModel
		{
			get
			{
				return _dictionaryOKVEDViewModel;
			}

			set
			{
				_dictionaryOKVEDViewModel = value;
				this.RaisePropertyChanged(() => this.DictionaryOKVEDViewModel);
			}
		}

		public string OKPO
		{
			get
			{
				return _okpo;
			}

			set
			{
				_okpo = value;
				this.RaisePropertyChanged(() => this.OKPO);
			}
		}

		public string BankName
		{
			get
			{
				return _bankName;
			}

			set
			{
				_bankName = value;
				this.RaisePropertyChanged(() => this.BankName);
			}
		}

		public string BIK
		{
			get
			{
				return _bik;
			}

			set
			{
				_bik = value;
				this.RaisePropertyChanged(() => this.BIK);
			}
		}

		public string Account
		{
			get
			{
				return _account;
			}

			set
			{
				_account = value;
				this.RaisePropertyChanged(() => this.Account);
			}
		}

		public string KorrAccount
		{
			get
			{
				return _korrAccount;
			}

			set
			{
				_korrAccount = value;
				this.RaisePropertyChanged(() => this.KorrAccount);
			}
		}

		/// <summary>
		/// Raised with a string message through the callback given to each dictionary picker at
		/// creation.
		/// </summary>
		public UserDialogRequest ErrorDialog
		{
			get;
			protected set;
		}

		public void ConfigureViewModel(IRequisites requisites, IViewModelErrorsInfo errorsInfo, Action<IRequisites> saveAction)
		{
			_errorsInfo = errorsInfo;
			_saveAction = saveAction;
			_requisites = requisites;

			SetupViewModel();
			// An empty property name announces that all properties changed, so bindings reread
			// every value and error after setup.
			this.RaisePropertyChanged(string.Empty);
		}

		#endregion

		private void SetupViewModel()
		{
			// The pickers must exist before their SelectedValue is assigned below, so they are
			// created first.
			DictionaryOKTMOViewModel = _dictionaryViewModelFactory.CreateDictionaryViewModel("OKTMO.xml", s => ErrorDialog.Raise(s));
			DictionaryOKVEDViewModel = _dictionaryViewModelFactory.CreateDictionaryViewModel("OKVED_2.xml", s => ErrorDialog.Raise(s));

			OKPO = _requisites.OKPO;
			DictionaryOKTMOViewModel.SelectedValue = _requisites.OKTMO;
			DictionaryOKVEDViewModel.SelectedValue = _requisites.OKVED;
			BIK = _requisites.BIK;
			BankName = _requisites.BankName;
			Account = _requisites.Account;
			KorrAccount = _requisites.KorrAccount;
		}

		private void ConfigureCommands()
		{
			_commands["Save"] = new DelegateCommand(SaveRequisitesHandler);
			_commands["Cancel"] = new DelegateCommand(() => { this.CanCloseDialog = true; });
		}

		private void SaveRequisitesHandler()
		{
			// The values go into the record before validation because the validator checks the
			// record. They stay written even when validation fails and nothing is saved.
			_requisites.OKPO = OKPO;
			_requisites.OKTMO = DictionaryOKTMOViewModel.SelectedValue;
			_requisites.OKVED = DictionaryOKVEDViewModel.SelectedValue;
			_requisites.BIK = BIK;
			_requisites.BankName = BankName;
			_requisites.Account = Account;
			_requisites.KorrAccount = KorrAccount;

			ErrorsClear(_requisites);

			// Validates the record against the rules the validation library has for its type.
			var validationResult = Validation.Validate(_requisites);
			var acountError = validationResult.GetValidationResultsFor(() => _requisites.Account);
			var korrAcountError = validationResult.GetValidationResultsFor(() => _requisites.KorrAccount);
			var bikError = validationResult.GetValidationResultsFor(() => _requisites.BIK);
			var okpoError = validationResult.GetValidationResultsFor(() => _requisites.OKPO);
			var okvedErrors = validationResult.GetValidationResultsFor(() => _requisites.OKVED);
			var oktmoErrors = validationResult.GetValidationResultsFor(() => _requisites.OKTMO);
			var bankErrors = validationResult.GetValidationResultsFor(() => _requisites.BankName);

			// Errors are keyed by this view model's property names so that bindings on those
			// properties find them. The two code errors are keyed by the picker properties, so an
			// OKVED failure appears on DictionaryOKVEDViewModel.
			_errorsInfo[() => Account] = !acountError.Any() ? string.Empty : acountError.First().Message;
			_errorsInfo[() => KorrAccount] = !korrAcountError.Any() ? string.Empty : korrAcountError.First().Message;
			_errorsInfo[() => BankName] = !bankErrors.Any() ? string.Empty : bankErrors.First().Message;
			_errorsInfo[() => BIK] = !bikError.Any() ? string.Empty : bikError.First().Message;
			_errorsInfo[() => OKPO] = !okpoError.Any() ? string.Empty : okpoError.First().Message;
			_errorsInfo[() => DictionaryOKVEDViewModel] = !okvedErrors.Any() ? string.Empty : okvedErrors.First().Message;
			_errorsInfo[() => DictionaryOKTMOViewModel] = !oktmoErrors.Any() ? string.Empty : oktmoErrors.First().Message;

			// finderror is true here when validation passed, not when an error was found.
			var finderror = validationResult.IsValid;
			if (finderror)
			{
				// Bank details are all-or-nothing once validation passes. If any of BIK, bank name
				// or account is filled, each empty one gets its own message; for example, filling
				// only BIK yields messages for the account and the bank name. The correspondent
				// account is not part of this group.
				if (!_requisites.BIK.IsNullEmptyOrWhiteSpace() || !_requisites.BankName.IsNullEmptyOrWhiteSpace() || !_requisites.Account.IsNullEmptyOrWhiteSpace())
				{
					if (_requisites.Account.IsNullEmptyOrWhiteSpace())
					{
						_errorsInfo[() => Account] = "Расчетный счет должен быть заполнен";
						finderror = false;
					}
					if (_requisites.BankName.IsNullEmptyOrWhiteSpace())
					{
						_errorsInfo[() => BankName] = "Название банка должно быть заполнено";
						finderror = false;
					}
					if (_requisites.BIK.IsNullEmptyOrWhiteSpace())
					{
						_errorsInfo[() => BIK] = "БИК должен быть заполнен";
						finderror = false;
					}
				}
			}

			if (finderror)
			{
				// Mixes view model and record values, which match because the record was just
				// updated. If every field is blank, the callback gets null instead of the record,
				// for example when empty requisites are saved unchanged.
				if (!this.OKPO.IsNullEmptyOrWhiteSpace()
					|| !_requisites.OKTMO.IsNullEmptyOrWhiteSpace()
					|| !_requisites.OKVED.IsNullEmptyOrWhiteSpace()
					|| !this.BIK.IsNullEmptyOrWhiteSpace()
					|| !this.BankName.IsNullEmptyOrWhiteSpace()
					|| !this.Account.IsNullEmptyOrWhiteSpace()
					|| !this.KorrAccount.IsNullEmptyOrWhiteSpace())
				{
					_saveAction(_requisites);
				}
				else
				{
					_saveAction(null);
				}

				// CanCloseDialog is set after the callback returns, and the early return skips
				// RefreshView.
				this.CanCloseDialog = true;
				return;
			}

			// Reached only after a failed check. Announcing each property again makes bindings
			// query the indexer and show the new messages.
			RefreshView();
		}

		private void RefreshView()
		{
			this.RaisePropertyChanged(() => this.OKPO);
			this.RaisePropertyChanged(() => this.BankName);
			this.RaisePropertyChanged(() => this.BIK);
			this.RaisePropertyChanged(() => this.Account);
			this.RaisePropertyChanged(() => this.KorrAccount);

			this.RaisePropertyChanged(() => this.DictionaryOKTMOViewModel);
			this.RaisePropertyChanged(() => this.DictionaryOKVEDViewModel);
		}

		/// <summary>
		/// Clears the shared store, then raises notifications on this view model using the record
		/// type's property names, including names such as OKTMO that have no property here.
		/// </summary>
		private void ErrorsClear(IRequisites target)
		{
			_errorsInfo.Clear();

			// нотифай для всех св-в

			foreach (var property in target.GetType().GetProperties())
			{
				this.RaisePropertyChanged(property.Name);
			}
		}
	}
}
