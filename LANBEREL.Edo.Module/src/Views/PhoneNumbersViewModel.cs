/*
 * Backs an edit dialog for a list of phone numbers with notes. ConfigureViewModel must be called
 * first. It stores the dialog-level errors store and the save callback, and wraps each phone in an
 * adapter that has its own errors store. The commands add a row, remove a row, cancel or save.
 * Save validates every adapter and writes each field's first message into that adapter's store.
 * Only when every row passes does it hand the source items to the callback and set CanCloseDialog.
 */
namespace LANBEREL.Edo.Module.Views
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Regions;
	using LANBEREL.Edo.DAL.Entities;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.Validation;
	using LANBEREL.Utility.MVVM;

	internal class PhoneNumbersViewModel : WithCommandsViewModel, IPhoneNumbersViewModel
	{
		protected bool _canCloseDialog;
		private ObservableCollection<IPhoneAdapter> _phonesAdapters;
		private IViewModelErrorsInfo _errorsInfo;
		protected Action<IEnumerable<IPhoneNumberWithNote>> _saveAction;

		public PhoneNumbersViewModel()
			: base()
		{
			Phones = new ObservableCollection<IPhoneAdapter>();
			ConfigureCommands();
		}

		#region IPhoneNumbersViewModel Members

		public string Error
		{
			get
			{
				return _errorsInfo.Error;
			}
		}

		/// <summary>
		/// Returns an empty message until ConfigureViewModel supplies the errors store, so bindings
		/// that query it earlier see no error.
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

		/// <summary>
		/// Set to true by Cancel and by a save that passed validation; the change notification lets
		/// a binding observe that the dialog may close.
		/// </summary>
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

		public ObservableCollection<IPhoneAdapter> Phones
		{
			get
			{
				return _phonesAdapters;
			}

			set
			{
				_phonesAdapters = value;
				this.RaisePropertyChanged(() => this.Phones);
			}
		}

		public void ConfigureViewModel(IEnumerable<IPhoneNumberWithNote> phones, IViewModelErrorsInfo errorsInfo, Action<IEnumerable<IPhoneNumberWithNote>> saveAction)
		{
			_errorsInfo = errorsInfo;
			_saveAction = saveAction;

			// Each adapter keeps its own errors store, so a field error set on one phone is shown on
			// that row only.
			Phones = phones.Select(p => new PhoneAdapter(p, new ViewModelErrorsInfo()))
								.With(adaptedItems => adaptedItems.Cast<IPhoneAdapter>())
								.ToObservableCollection();
			// An empty input list still shows one blank row to fill in.
			if (Phones.Count == 0)
			{
				Phones.Add(new PhoneAdapter(new ViewModelErrorsInfo()));
			}
		}

		#endregion

		private void ConfigureCommands()
		{
			_commands["AddPhone"] = new DelegateCommand(AddPhoneHandler);
			_commands["RemovePhone"] = new DelegateCommand<IPhoneAdapter>(RemovePhoneHandler);
			_commands["Save"] = new DelegateCommand(SavePhoneHandler);
			_commands["Cancel"] = new DelegateCommand(() => { this.CanCloseDialog = true; });
		}

		private void SavePhoneHandler()
		{
			ErrorsClear(Phones);
			// Despite its name, finderror stays true only while every phone passes validation; any
			// failing row sets it false and blocks the save.
			bool finderror = true;

			foreach (var phone in Phones)
			{
				var _errors = phone.Validate();
				// Each flag is true when the field has no validation results, meaning that field
				// is valid.
				var phoneNumberErrors = _errors.GetValidationResultsFor(() => phone.PhoneNumber).Any().Not();
				var commentErrors = _errors.GetValidationResultsFor(() => phone.Comment).Any().Not();

				if (!_errors.IsValid)
				{
					finderror = false;
					// A field gets the first result's message or an empty string. For example, a
					// bad number with a valid comment gets a number message and an empty comment
					// message.
					phone.Errorinfo[() => phone.PhoneNumber] = phoneNumberErrors ? string.Empty : _errors.GetValidationResultsFor(() => phone.PhoneNumber).FirstOrDefault().Message;
					phone.Errorinfo[() => phone.Comment] = commentErrors ? string.Empty : _errors.GetValidationResultsFor(() => phone.Comment).FirstOrDefault().Message;
				}

				// Called for each phone, valid or not, after its errors were cleared at the start
				// of the save.
				phone.RaiseChanges();
			}

			if (finderror)
			{
				// Select is deferred, so the callback sees the source items of Phones in row order
				// as they are when it enumerates them.
				_saveAction(Phones.Select(p => p.SourceItem));
				this.CanCloseDialog = true;
			}
		}

		private void RemovePhoneHandler(IPhoneAdapter arg)
		{
			// Removing the last row leaves an empty list. Save then finds no errors and passes an
			// empty sequence.
			Phones.Remove(arg);
			this.RaisePropertyChanged(() => this.Phones);
		}

		private void AddPhoneHandler()
		{
			var phone = new PhoneAdapter(new ViewModelErrorsInfo());
			Phones.Add(phone);
			this.RaisePropertyChanged(() => this.Phones);
		}

		/// <summary>
		/// Clears each phone's own store before a new validation pass. The notifications are raised
		/// on this view model, using the adapter type's property names.
		/// </summary>
		private void ErrorsClear(ObservableCollection<IPhoneAdapter> targets)
		{
			foreach (IPhoneAdapter target in targets)
			{
				// Each phone keeps its own store, so each one is cleared.
				target.Errorinfo.Clear();

				// нотифай для всех св-в адаптера

				foreach (var property in target.GetType().GetProperties())
				{
					this.RaisePropertyChanged(property.Name);
				}
			}
		}
	}
}
