/*
 * Drives the step where the user picks a taxpayer type and, optionally, a representative mode
 * before editing a company. The GoNext command is enabled once a type is chosen and, in
 * representative mode, a mode is chosen too. Its handler navigates the companies region to the
 * edit view and publishes CompanyEditEvent describing the choice. Only Organization and Branch
 * publish the event; any other type only navigates.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class CompanyTypeViewModel : WithCommandsViewModel, ICompanyTypeViewModel
    {
        #region Fields

        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;

        protected TaxpayerTypeEnum _companyType;
        protected bool _isRepresentativeMode;
        protected RepresentativeModeEnum _representativeMode;
        #endregion

        #region IRegionMemberLifetime

        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region Properties

        public TaxpayerTypeEnum CompanyType
        {
            get { return _companyType; }
            set
            {
                _companyType = value;
                RaisePropertyChanged(() => CompanyType);
                // Forces WPF to requery CanExecute so GoNext reflects the new type at once.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public bool IsRepresentativeMode
        {
            get { return _isRepresentativeMode; }
            set 
            {
                _isRepresentativeMode = value;
                // Leaving representative mode resets the chosen mode to None, so a stale value
                // cannot reach CompanyEditEvent.
                if (!_isRepresentativeMode)
                {
                    RepresentativeMode = RepresentativeModeEnum.None;
                }

                RaisePropertyChanged(() => IsRepresentativeMode);
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public RepresentativeModeEnum RepresentativeMode
        {
            get { return _representativeMode; }
            set 
            { 
                _representativeMode = value;           
                RaisePropertyChanged(() => RepresentativeMode);
            }
        }
       

        #endregion

        public CompanyTypeViewModel(IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            // The step starts with no type and no representative mode, so GoNext is disabled until
            // the user chooses.
            CompanyType = TaxpayerTypeEnum.None;
            IsRepresentativeMode = false;

            ConfigureCommands();            
        }

        private void ConfigureCommands()
        {
            // The wrapped command asks CanGoNext before HandleGoNext can run.
            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanGoNext));
        }

        /// <summary>
        /// For example, Organization with representative mode off gives true; Organization with
        /// representative mode on but RepresentativeMode None gives false.
        /// </summary>
        private bool CanGoNext()
        {
            return (CompanyType != TaxpayerTypeEnum.None)
                && (!IsRepresentativeMode || RepresentativeMode != RepresentativeModeEnum.None);                
        }

        private void HandleGoNext()
        {
            // Navigation happens before the event is published, so the edit view is already
            // requested when CompanyEditEvent goes out.
            _regionManager.RequestNavigate("inf:CompaniespageRegion", ViewNames.EditCompanyView);

            switch (CompanyType)
                {
                case TaxpayerTypeEnum.Organization:
                    var compositCompanyAndModulEventArg = new CompositCompanyAndModulEventArgs()
                    {
                        TaxpayerType = TaxpayerTypeEnum.Organization
                    };
                    // RepresentativeMode is copied only when representative mode is on and a mode
                    // was chosen; otherwise the argument keeps its default.
                    if (IsRepresentativeMode && RepresentativeMode != RepresentativeModeEnum.None)
                    {
                        compositCompanyAndModulEventArg.RepresentativeMode = RepresentativeMode;
                    }
                    _eventAggregator.GetEvent<CompanyEditEvent>().Publish(compositCompanyAndModulEventArg);
                    break;
                // The branch case builds the same argument as the organization case, differing
                // only in TaxpayerType.
                case TaxpayerTypeEnum.Branch:
                    var compositCompanyAndModulEventArgBranch = new CompositCompanyAndModulEventArgs()
                    {
                        TaxpayerType = TaxpayerTypeEnum.Branch
                    };
                    if (IsRepresentativeMode && RepresentativeMode != RepresentativeModeEnum.None)
                    {
                        compositCompanyAndModulEventArgBranch.RepresentativeMode = RepresentativeMode;
                    }
                    _eventAggregator.GetEvent<CompanyEditEvent>().Publish(compositCompanyAndModulEventArgBranch);
                    break;
                }
        }
    }
}
