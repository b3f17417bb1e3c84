/*
 * Tracks which step the online tax-information wizard is on, so the view can bind to it. The
 * constructor subscribes SetStep to IonWizardStateChangeEvent, so any publisher of a step, such as
 * the response view model when it is navigated to, updates Step. The navigation members accept
 * every request, treat any navigation as targeting this instance, and report that the instance is
 * not kept alive.
 */
using System;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;

using LANBEREL.Utility.WPF;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;

using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.Module.Views
{
    public class IonOnlineWizardViewModel : BaseViewModel, IIonOnlineWizardViewModel
    {
        IonOnlineWizardsSteps _step;

        public IonOnlineWizardViewModel(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<IonWizardStateChangeEvent>().Subscribe(SetStep);
        }

        private void SetStep(IonOnlineWizardsSteps obj)
        {
            Step = obj;
        }

        public IonOnlineWizardsSteps Step
        {
            get { return _step; }
            set
            {
                // Comparing first means a repeated publication of the same step raises no
                // PropertyChanged.
                if (_step != value)
                {
                    _step = value;
                    RaisePropertyChanged(() => Step);
                }
            }
        }

        public Boolean KeepAlive { get { return false; } }
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<Boolean> continuationCallback)
        { continuationCallback(true); }
        public Boolean IsNavigationTarget(NavigationContext navigationContext)
        { return true; }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        { return; }
        public void OnNavigatedTo(NavigationContext navigationContext)
        { return; }
    }
}
