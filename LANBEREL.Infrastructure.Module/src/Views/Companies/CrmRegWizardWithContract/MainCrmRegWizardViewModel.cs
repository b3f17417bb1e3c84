/*
 * Manages closing of the registration-with-contract wizard dialog, alongside a set of string key
 * constants. The view model subscribes to CloseEvent in its constructor. When the event arrives,
 * it unsubscribes, removes the two fixed wizard regions and the region named by the event
 * argument, then sets CanCloseDialog. The property-change notification on CanCloseDialog is the
 * signal that the dialog may close.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Each constant's value is identical to its name, so renaming a constant without also changing
    /// its string changes the key it stands for.
    /// </summary>
    class RegWithContractParamNames
    {
        public const string ManagerCertificate = "ManagerCertificate";
        public const string NeedManagerCertificate = "NeedManagerCertificate";
        public const string ContractNumber = "ContractNumber";
        public const string HostRegionName = "HostRegionName";
        public const string CanGoPrev = "CanGoPrev";
        public const string CanGoNext = "CanGoNext";
        public const string CertificatesRequisites = "CertificatesRequisites";
        public const string CertificatesRequests = "CertificatesRequests";
        public const string Mode = "Mode";
        public const string OnCompleteAction = "OnCompleteAction";
        public const string CompanyINN = "CompanyINN";
        public const string EditedCompany = "EditedCompany";
    }

    public class MainCrmRegWizardViewModel : BaseViewModel, IMainCrmRegWizardViewModel
    {
        private bool _canClose;
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;

        public MainCrmRegWizardViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            // The handler stays registered until OnClose runs, because OnClose is the only place
            // that unsubscribes it.
            _eventAggregator.GetEvent<CloseEvent>().Subscribe(OnClose);
        }

        private void OnClose(string arg)
        {
            // Unsubscribing first means any later CloseEvent no longer reaches this instance.
            _eventAggregator.GetEvent<CloseEvent>().Unsubscribe(OnClose);
            _regionManager.Regions.Remove("inf:CrmRegWizardRegion");
            _regionManager.Regions.Remove("inf:CrmRegWizardStepsRegion");
            // The publisher supplies this extra region name as the event argument.
            _regionManager.Regions.Remove(arg);
            CanCloseDialog = true;
        }

        #region IMainCrmRegWizardViewModel Members

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                // Raising the change lets anything bound to CanCloseDialog react when OnClose sets
                // it to true.
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #endregion
    }
}
