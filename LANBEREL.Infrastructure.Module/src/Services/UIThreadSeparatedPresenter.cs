/*
 * Implements freezing and unfreezing by switching the busy indicator of a view that runs on its
 * own dispatcher; both do nothing until SetView supplies the view.
 */
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.PresentationLibrary.UIFreezeIndicators;

namespace LANBEREL.Infrastructure.Module.Services
{
    /// <summary>
    /// Shows and hides the busy indicator of the view that runs on its own UI thread.
    /// </summary>
    public class UIThreadSeparatedPresenter : IUIThreadSeparatedPresenter, IUIFreezeIndicator
    {
        private UiThreadSeparatedView _view;

        public void SetView(UiThreadSeparatedView view)
        {
            _view = view;
        }

        public void Freeze()
        {
            SetBusy(true);
        }

        public void UnFreeze()
        {
            SetBusy(false);
        }

        private void SetBusy(bool isBusy)
        {
            // The field is read once into a local, so the queued callback uses the view that was
            // current when the call was made.
            var view = _view;
            if (view == null)
            {
                return;
            }
            // BeginInvoke queues the change on the view's dispatcher without waiting, so the
            // caller returns at once and the change is applied later.
            view.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // The indicator is found by its XAML name; without a BusyIndicator of that name
                // the call has no effect.
                var indicator = view.FindName("indicator") as BusyIndicator;
                if (indicator != null)
                {
                    indicator.IsBusy = isBusy;
                }
            }));
        }
    }
}
