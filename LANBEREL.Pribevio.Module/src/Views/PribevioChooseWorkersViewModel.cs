/*
 * Init takes the workers and two callbacks and wraps each worker in an adapter that is ticked by
 * default. Select passes the still-ticked workers to the first callback, Cancel calls the second,
 * and both first make the dialog closable. KeepAlive is false, so the region can drop the model
 * once the view leaves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Lets the user tick the workers to take; Select hands the ticked workers on, Cancel hands nothing.
    /// </summary>
    internal class PribevioChooseWorkersViewModel : WithCommandsViewModel, IPribevioChooseWorkersViewModel
    {
        private Action<IEnumerable<IShortWorkerInfo>> _onSelectWorkersAction;
        private Action _cancelAction;
        private bool _canCloseDialog;

        public PribevioChooseWorkersViewModel()
        {
            Workers = Enumerable.Empty<IWorkerChooseAdapter>();
            _commands["Select"] = new DelegateCommand(Select);
            _commands["Cancel"] = new DelegateCommand(Cancel);
        }

        public IEnumerable<IWorkerChooseAdapter> Workers { get; private set; }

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

        public void Init(IEnumerable<IShortWorkerInfo> workers, Action<IEnumerable<IShortWorkerInfo>> onSelectWorkersAction, Action cancelAction)
        {
            _onSelectWorkersAction = onSelectWorkersAction;
            _cancelAction = cancelAction;
            // ToList fixes the adapters once, so ticks made in the view stay on these same objects
            // until Select reads them.
            Workers = workers.Select(w => new WorkerChooseAdapter(w) { IsSelected = true }).ToList<IWorkerChooseAdapter>();
            RaisePropertyChanged(() => Workers);
        }

        internal void Select()
        {
            CanCloseDialog = true;
            // With nothing ticked, the callback still gets an empty list, unlike Cancel, which
            // passes no list at all.
            _onSelectWorkersAction?.Invoke(Workers.Where(w => w.IsSelected).Select(w => w.AdaptedItem).ToList());
        }

        internal void Cancel()
        {
            CanCloseDialog = true;
            _cancelAction?.Invoke();
        }
    }
}
