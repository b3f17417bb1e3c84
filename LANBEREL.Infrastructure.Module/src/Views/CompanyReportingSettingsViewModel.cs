/*
 * Shows the reporting settings editors for a company. Initialize publishes
 * ShowReportingSettingsEvent and keeps whatever settings the subscribers attached to the argument,
 * starting in view-only mode. Toggling CanEdit pushes the flag to every setting. Save forwards the
 * tax parameters to each setting. CloseCommand only sets CanCloseDialog for the view to act on.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
    class CompanyReportingSettingsViewModel : WithCommandsViewModel, ICompanyReportingSettingsViewModel
    {
        #region Fields
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private bool _canCloseDialog;
        private bool _canEdit;

        /// <summary>
        /// This stays null until Initialize runs, or after it if no subscriber filled
        /// ReportingSettings; every use checks for null.
        /// </summary>
        private IEnumerable<IReportingSettings> _reportingSettings;

        #endregion

        public CompanyReportingSettingsViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            ConfigureCommands();            
        }

        #region Properties

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Отвечает за то, можно ли отображать редактор отчетностей в режиме редактирования
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                RaisePropertyChanged(() => CanEdit);

                // The flag is applied to each loaded setting so the editors switch mode together
                // with this view model.
                if (_reportingSettings != null)
                {
                    foreach (var s in _reportingSettings)
                    {
                        s.CanEdit = value;
                    }
                }
            }
        }

        #region IRegionMemberLifetime

        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #endregion

        public void Initialize(ITaxParams taxParams, ICompany company, WorkMode workMode)
        {
            var arg = new ShowReportingSettingsEventArg(taxParams, company, workMode);
            _eventAggregator.GetEvent<ShowReportingSettingsEvent>().Publish(arg);

            // The settings are read back from the published argument, because subscribers supply
            // them by filling it in.
            _reportingSettings = arg.ReportingSettings;
            // По-умолчанию в режиме показа
            CanEdit = false;
        }

        /// <summary>
        /// Each setting saves itself into the given tax parameters; if Initialize has not loaded
        /// any settings, nothing happens.
        /// </summary>
        public void Save(ITaxParams taxParams)
        {
            if (_reportingSettings != null)
            {
                foreach (var s in _reportingSettings)
                {
                    s.Save(taxParams);
                }
            }
        }

        #region Commands & Configure Methods
        
        private void ConfigureCommands()
        {
            Commands["CloseCommand"] = new DelegateCommand(CloseHandler);
        }

        /// <summary>
        /// Closing only raises the CanCloseDialog notification, and the view is expected to close
        /// when it sees true.
        /// </summary>
        private void CloseHandler()
        {
            CanCloseDialog = true;
        }
        #endregion

    }
}
