using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Import choose company view model
	/// </summary>
	class ImportChooseCompanyViewModel : WithCommandsViewModel, IImportChooseCompanyViewModel
	{
		/// <summary>
		/// Select company action
		/// </summary>
		private Action<ICompany, bool> _selectCompanyAction;

		/// <summary>
		/// Cancel action
		/// </summary>
		private Action _cancelAction;

		/// <summary>
		/// Can close dialog
		/// </summary>
		private bool _canCloseDialog;

		/// <summary>
		/// Use for similar
		/// </summary>
		private bool _useForSimilar;

		/// <summary>
		/// Import choose company view model constructor
		/// </summary>
		public ImportChooseCompanyViewModel()
		{
		}


		/// <summary>
		/// Companies for import
		/// </summary>
		public IEnumerable<ICompany> Companies { get; private set; }

		/// <summary>
		/// Selected company
		/// </summary>
		public ICompany SelectedCompany { get; set; }

		/// <summary>
		/// Keep live of region
		/// </summary>
		public bool KeepAlive
		{
			// Returning false means the region does not keep this view once it is navigated away
			// from.
			get { return false; }
		}

		/// <summary>
		/// Can close dialog
		/// </summary>
		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			set
			{
				_canCloseDialog = value;

				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		/// <summary>
		/// Use for similar
		/// </summary>
		public bool UseForSimilar
		{
			get { return _useForSimilar; }
			set { _useForSimilar = value; }
		}

		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="companies"></param>
		/// <param name="selectCompanyAction"></param>
		/// <param name="cancelAction"></param>
		public void Initialize(IEnumerable<ICompany> companies, Action<ICompany, bool> selectCompanyAction, Action cancelAction)
		{
			// Either callback may be null. The commands check for that, and the dialog still
			// closes.
			_selectCompanyAction = selectCompanyAction;
			_cancelAction = cancelAction;

			Companies = companies;

			RaisePropertyChanged(() => Companies);

			// Commands are created here, not in the constructor, so they exist only after
			// Initialize has been called. Select is disabled until a company is chosen.
			Commands["SelectCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(() =>
				{
					if (_selectCompanyAction != null)
						_selectCompanyAction.Invoke(SelectedCompany, _useForSimilar);

					// Closing is set after the callback, so the callback runs while the dialog is
					// still open.
					CanCloseDialog = true;
				}, () => SelectedCompany != null));
			Commands["CloseCommand"] = new DelegateCommand(() =>
			{
				if (_cancelAction != null)
					_cancelAction.Invoke();

				CanCloseDialog = true;
			});

			RaisePropertyChanged(() => Commands);
		}
	}
}
