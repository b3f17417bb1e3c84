/*
 * Wraps one activity area as a checklist row. Name is read through from the area, IsChecked holds
 * the selection state the dialog edits, and AdaptedItem returns the wrapped area unchanged for the
 * confirm result.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    internal class SelectingAreaAdapter : ISelectingAreaAdapter
    {
        private readonly IActivityArea _activityArea;
        private bool _isChecked;

        public SelectingAreaAdapter(IActivityArea activityArea, bool isChecked)
        {
            _activityArea = activityArea;
            _isChecked = isChecked;
        }

        public string Name
        {
            get { return _activityArea.Name; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public IActivityArea AdaptedItem
        {
            get { return _activityArea; }
        }
    }
}
