/*
 * Wraps a worker in a bindable object with a selection flag. The worker is fixed at construction,
 * and IsSelected raises a change notification on every set, even when the value is unchanged.
 */
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// A worker offered for choice, with a selection flag.
    /// </summary>
    public class WorkerChooseAdapter : PropertyChangedObject, IWorkerChooseAdapter
    {
        private bool _isSelected;

        public WorkerChooseAdapter(IShortWorkerInfo worker)
        {
            AdaptedItem = worker;
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public IShortWorkerInfo AdaptedItem { get; private set; }
    }
}
