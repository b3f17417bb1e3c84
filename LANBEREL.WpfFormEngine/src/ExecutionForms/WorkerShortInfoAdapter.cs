/*
 * Wraps an IShortWorkerInfo for binding, passing its name and post fields straight through and
 * joining the name parts into FIO. Selection state lives only in the wrapper: setting IsSelected
 * raises a change notification and then reports the new value to the callback given at
 * construction.
 */
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.WPF.Common;
using System;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class WorkerShortInfoAdapter : PropertyChangedObject, IWorkerShortInfoAdapter
    {
        private bool _isSelected;
        private readonly Action<bool> _actionOnSelect;

        public WorkerShortInfoAdapter(IShortWorkerInfo workerInfo, Action<bool> actionOnSelect)
        {
            AdaptedItem = workerInfo;
            _actionOnSelect = actionOnSelect;
        }

        public IShortWorkerInfo AdaptedItem { get; set; }

        public string FIO
        {
            // Parts are joined with single spaces and a null part becomes empty, so LastName "A",
            // FirstName "B" and a null Patronymic give "A B ".
            get { return AdaptedItem.LastName + " " + AdaptedItem.FirstName + " " + AdaptedItem.Patronymic; }
        }

        public string FirstName
        {
            get { return AdaptedItem.FirstName; }
        }

        public string LastName
        {
            get { return AdaptedItem.LastName; }
        }

        public string Patronymic
        {
            get { return AdaptedItem.Patronymic; }
        }

        public string Post
        {
            get { return AdaptedItem.Post; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // There is no equality check, so the notification and callback fire on every
                // assignment, even of the current value.
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
                if (_actionOnSelect != null)
                    _actionOnSelect(value);
            }
        }
    }
}
