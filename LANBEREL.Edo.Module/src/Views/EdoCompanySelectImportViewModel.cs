/*
 * Drives a dialog that lets the user pick one abonent from a supplied list. Configure stores the
 * callback, appends the abonents and preselects the first one. Each command then passes the
 * callback either the selection or, when closing, null. It also sets CanCloseDialog so the view
 * can close.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LANBEREL.Edo.Module.Views
{
	internal sealed class EdoCompanySelectImportViewModel : WithCommandsViewModel, IEdoCompanySelectImportViewModel
	{
		public ObservableCollection<EdoAbonentInfo> Abonents { get; } = new ObservableCollection<EdoAbonentInfo>();

		private Action<EdoAbonentInfo> _closeAction;

		public EdoCompanySelectImportViewModel()
		{
			ConfigureCommands();
		}

		public EdoAbonentInfo SelectedAbonent { get; set; }

		public bool KeepAlive => false;

		public bool CanCloseDialog { get; private set; }

		public void Configure(IEnumerable<EdoAbonentInfo> abonents, Action<EdoAbonentInfo> closeAction)
		{
			_closeAction = closeAction;
			// Abonents are appended, not replaced, so a second Configure call keeps the earlier
			// entries. An empty list leaves SelectedAbonent null.
			Abonents.AddRange(abonents);
			SelectedAbonent = Abonents.FirstOrDefault();
			// The auto-property setter raises no notification, so the preselection is announced
			// explicitly.
			RaisePropertyChanged(() => SelectedAbonent);
		}

		private void ConfigureCommands()
		{
			Commands["SelectAbonentCommand"] = new DelegateCommand(SelectAbonent);
			Commands["CloseCommand"] = new DelegateCommand(Close);
		}

		private void SelectAbonent()
		{
			_closeAction?.Invoke(SelectedAbonent);
			CanCloseDialog = true;
			RaisePropertyChanged(() => CanCloseDialog);
		}

		private void Close()
		{
			_closeAction?.Invoke(null);
			CanCloseDialog = true;
			RaisePropertyChanged(() => CanCloseDialog);
		}
	}
}
