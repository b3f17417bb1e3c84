/*
 * Lets the user either pick one of the listed sync accounts or ask for a new one. The caller
 * supplies the list and two callbacks. Each command runs its callback and sets CanCloseDialog,
 * which lets the view close the dialog.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Выбор существующего аккаунта синхронизации организации или создание нового.
	/// </summary>
	public class SelectSyncAccViewModel : WithCommandsViewModel, ISelectSyncAccViewModel
	{
		private readonly Action<SyncAccountInfo> _selectAction;
		private readonly Action _createAction;
		private bool _canCloseDialog;

		public SelectSyncAccViewModel(IEnumerable<SyncAccountInfo> accounts, Action<SyncAccountInfo> selectAction, Action createAction)
		{
			Accounts = accounts;
			// Neither callback is checked for null, so a null one throws only when its command
			// runs.
			_selectAction = selectAction;
			_createAction = createAction;

			// Enabled only while an account is selected, so the select callback never receives
			// null.
			Commands["SelectCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(() =>
				{
					_selectAction(SelectedAccount);
					CanCloseDialog = true;
				}, () => SelectedAccount != null));
			Commands["CreateCommand"] = new DelegateCommand(() =>
			{
				// Here the dialog is marked closable before the create callback runs, which is the
				// reverse of the order in Select.
				CanCloseDialog = true;
				_createAction();
			});
			Commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
		}

		/// <summary>
		/// Аккаунты, уже заведенные на сервере для организации.
		/// </summary>
		public IEnumerable<SyncAccountInfo> Accounts { get; private set; }

		/// <summary>
		/// Выбранный аккаунт.
		/// </summary>
		public SyncAccountInfo SelectedAccount { get; set; }

		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			private set
			{
				_canCloseDialog = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}
	}
}
