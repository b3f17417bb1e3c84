/*
 * Edits three migration switches for a dialog. Configure copies the caller's settings in and keeps
 * the save callback. SaveCommand hands a fresh MigrationSettings built from the switches to that
 * callback. Both commands end by setting CanCloseDialog, which lets the view close.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Настройки миграции: что переносить. Изменения отдаются вызывающему только по сохранению.
	/// </summary>
	public class MigrationSettingsViewModel : WithCommandsViewModel, IMigrationSettingsViewModel
	{
		/// <summary>
		/// Set by Configure; while it is null, SaveCommand only closes the dialog.
		/// </summary>
		private Action<MigrationSettings> _saveSettingsAction;
		private bool _canCloseDialog;

		public MigrationSettingsViewModel()
		{
			Commands["SaveCommand"] = new DelegateCommand(() =>
			{
				if (_saveSettingsAction != null)
				{
					_saveSettingsAction(new MigrationSettings
					{
						CanMigrateArchivedConnections = CanMigrateArchivedConnections,
						CanMigrateDocuments = CanMigrateDocuments,
						CanMigrateZendatraDistributions = CanMigrateZendatraDistributions
					});
				}
				// Set even when there is no callback, so saving always ends the dialog.
				CanCloseDialog = true;
			});
			Commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
		}

		public bool CanMigrateArchivedConnections { get; set; }

		public bool CanMigrateDocuments { get; set; }

		public bool CanMigrateZendatraDistributions { get; set; }

		public bool KeepAlive
		{
			get { return false; }
		}

		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			private set
			{
				_canCloseDialog = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public void Configure(MigrationSettings settings, Action<MigrationSettings> saveSettingsAction)
		{
			_saveSettingsAction = saveSettingsAction;
			// With null settings the switches keep their current values, which are false on a
			// fresh instance.
			if (settings != null)
			{
				CanMigrateArchivedConnections = settings.CanMigrateArchivedConnections;
				CanMigrateDocuments = settings.CanMigrateDocuments;
				CanMigrateZendatraDistributions = settings.CanMigrateZendatraDistributions;
			}
			// Raised in every case because the auto-properties do not notify; without these calls
			// the view would not show the copied values.
			RaisePropertyChanged(() => CanMigrateArchivedConnections);
			RaisePropertyChanged(() => CanMigrateDocuments);
			RaisePropertyChanged(() => CanMigrateZendatraDistributions);
		}
	}
}
