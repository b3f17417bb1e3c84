/*
 * View model for a dialog that picks workers, loaded from an IWorkersDictionary by company INN, in
 * single or multi selection mode. ConfigureViewModel has to run first, because _workers is null
 * until it fills Workers. Each worker is wrapped in an adapter whose callback clears the other
 * selections in single mode and refreshes IsAllSelected. The OK command reports the selected items
 * through OnCloseDialogWithOKChoice and then sets CanCloseDialog; Cancel only sets CanCloseDialog.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.WpfFormEngine.Events;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
	public class WorkerSelectionViewModel : WithCommandsViewModel, IWorkerSelectionViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, INotifyCanCloseChanged
	{
		public event CloseWorkerDialogEventHandler OnCloseDialogWithOKChoice;

		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public WorkerSelectionViewModel(IWorkersDictionary workersDictionary)
		{
			_workersDictionary = workersDictionary;
			ConfigureCommands();
		}

		public IEnumerable<IWorkerShortInfoAdapter> Workers
		{
			get { return _workers; }
			set
			{
				_workers = value;
				RaisePropertyChanged(() => Workers);
			}
		}


		public bool IsMultySelectMode
		{
			get
			{
				return _isMultySelectMode;
			}
			set
			{
				_isMultySelectMode = value;
				RaisePropertyChanged(()=> IsMultySelectMode);
			}
		}

		public bool IsAllSelected
		{
			// All returns true for an empty list, so an empty dialog reports all as selected.
			get { return _workers.All(w => w.IsSelected); }
			set
			{
				foreach (var w in _workers)
				{
					w.IsSelected = value;
				}
			}
		}

		public void ConfigureViewModel(string companyInn, bool isMultySelectMode)
		{
			IsMultySelectMode = isMultySelectMode;
			Workers = AdaptItem(_workersDictionary.GetWorkersShortInfo(companyInn));
		}

		#region ignore

		private readonly IWorkersDictionary _workersDictionary;

		private void ConfigureCommands()
		{
			// Cancel closes without raising the selection event.
			Commands["CloseDialogCancel"] = new DelegateCommand(() => CanCloseDialog = true);
			Commands["CloseDialogOK"] = new DelegateCommand(OnOKCloseCommandHandler);
		}

		private bool _canClose;
		
		private IEnumerable<IWorkerShortInfoAdapter> _workers;
		private IEnumerable _selectedWorkers;
		private bool _isMultySelectMode;
		private IWorkerShortInfoAdapter _selectedWorker;
		
		private void OnOKCloseCommandHandler()
		{
			if (OnCloseDialogWithOKChoice != null)
			{
				// Selection is gathered only when there is a subscriber. CanCloseDialog is set to
				// true either way, which tells the view to close.
				var choice = _workers.Where(w => w.IsSelected)
					.Select(w => w.AdaptedItem).ToList();
				OnCloseDialogWithOKChoice(this, new CloseWorkerDialogEventArgs(choice));
			}
			CanCloseDialog = true;
		}

		/// <summary>
		/// Each callback captures its own worker. The result is sorted by FIO, and ToList fixes
		/// that order in a list.
		/// </summary>
		private IEnumerable<IWorkerShortInfoAdapter> AdaptItem(IEnumerable<IShortWorkerInfo> workers)
		{
			var resultCollection = new List<IWorkerShortInfoAdapter>();
			foreach (var worker in workers)
			{
				resultCollection.Add(new WorkerShortInfoAdapter(worker,
					new System.Action<bool>(isSelected =>
					{
						// In single mode, selecting worker B clears every other adapter, compared
						// by reference on AdaptedItem. In multi mode only IsAllSelected is
						// refreshed.
						if (!IsMultySelectMode && isSelected)
						{
							foreach (var o in _workers)
							{
								if (o.AdaptedItem != worker)
								{
									o.IsSelected = false;
								}
							}
						}
						
						RaisePropertyChanged(()=> IsAllSelected);
					})
					));
			}

			return resultCollection.OrderBy(w => w.FIO).ToList();
		}

		#endregion

	}
}
