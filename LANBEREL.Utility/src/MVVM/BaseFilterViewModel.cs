using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Base view model of a list with a filter panel: the ApplyFilter and ClearFilter commands
    /// mark the filter accepted or not and hand on to the derived class, which reloads the list.
    /// </summary>
    public abstract class BaseFilterViewModel : DelayBusyViewModel, IFilterViewModel
    {
        private bool _isFilterExpanded;
        private bool _isFilterAccepted;

        protected BaseFilterViewModel()
        {
            _commands["ApplyFilter"] = new DelegateCommand(() =>
            {
                IsFilterAccepted = true;
                if (IsFoldAfterAccept())
                {
                    IsFilterExpanded = false;
                }
                OnApplyFilter();
            });
            _commands["ClearFilter"] = new DelegateCommand(() =>
            {
                IsFilterAccepted = false;
                OnClearFilter();
            });
        }

        public bool IsFilterExpanded
        {
            get { return _isFilterExpanded; }
            set
            {
                _isFilterExpanded = value;
                RaisePropertyChanged(() => IsFilterExpanded);
            }
        }

        public bool IsFilterAccepted
        {
            get { return _isFilterAccepted; }
            set
            {
                _isFilterAccepted = value;
                RaisePropertyChanged(() => IsFilterAccepted);
            }
        }

        /// <summary>
        /// Whether the filter panel folds once the filter is applied.
        /// </summary>
        protected virtual bool IsFoldAfterAccept()
        {
            return true;
        }

        protected abstract void OnApplyFilter();

        protected abstract void OnClearFilter();
    }
}
