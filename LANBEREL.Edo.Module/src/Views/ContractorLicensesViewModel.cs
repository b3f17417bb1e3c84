/*
 * Shows a contractor's licenses and lets the user add, edit or remove them through a separate edit
 * dialog. ConfigureViewModel must run first, because every handler and UpdateView go through
 * _contractor. Add and Edit each build a fresh edit view from the injected factory. Each gives
 * that view's model a save callback that writes into the contractor's data and refreshes the list,
 * then opens a host and places the view in the host's region. Remove acts at once, and each change
 * ends in UpdateView, which republishes Licenses.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Модель представления списка лицензий
    /// </summary>
    internal class ContractorLicensesViewModel : WithCommandsViewModel, IContractorLicensesViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        /// <summary>
        /// Called once per dialog, so each add or edit works on its own edit view and view model.
        /// </summary>
        private readonly Func<ContractorLicenseEditView> _getEditViewFunc;

        private IContractingParty _contractor;

        private bool _canCloseDialog;

        /// <summary>
        /// ctor
        /// </summary>
        public ContractorLicensesViewModel(IRegionManager regionManager,
                                           IHostContentFactory hostFactory,
                                           Func<ContractorLicenseEditView> getEditViewFunc)
        {
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _getEditViewFunc = getEditViewFunc;

            // Shared by add and edit; each Raise passes the host newly created for that dialog.
            EditDialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();
        }

        #region IContractorLicensesViewModel Members

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
 
            protected set
            {
                _canCloseDialog = value;

                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public IEnumerable<IContractorLicense> Licenses { get; private set; }

        #endregion

        public CanCloseUserDialogRequestt EditDialogRequest { get; private set; }

        #region ContractorLicenseDialogViewModel Members

        public void ConfigureViewModel(IContractingParty contractor)
        {
            _contractor = contractor;
            UpdateView();
        }

        #endregion


        private void ConfigureCommands()
        {
            _commands["CloseCommand"] = new DelegateCommand(HandleClose);
            _commands["AddLicenseCommand"] = new DelegateCommand(HandleAddLicense);
            // Edit and remove receive the license to act on as the command parameter.
            _commands["EditLicenseCommand"] = new DelegateCommand<IContractorLicense>(HandleEditLicense);
            _commands["RemoveLicenseCommand"] = new DelegateCommand<IContractorLicense>(HandleRemoveLicense);
        }

        private void HandleAddLicense()
        {
            var licenseView = _getEditViewFunc();

            licenseView.ViewModel.SetSaveAction((serialNumber, issuerDate, expireDate, issuerDepartment) => 
            {
                // The license is created from the serial number only, and the remaining fields are
                // set on the returned object afterwards. Nothing is added unless the edit dialog's
                // save passes validation.
                var license = _contractor.AddLicense(serialNumber);

                license.ExpireDate = expireDate;
                license.IssueDate = issuerDate;
                license.IssuingDepartment = issuerDepartment;

                UpdateView();
            });

            var host = _hostFactory.CreateHost();
            // The dialog is requested first with the host, and the edit view is then added to the
            // region whose name the host reports.
            EditDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, licenseView);
        }

        private void HandleEditLicense(IContractorLicense license)
        {
            var licenseView = _getEditViewFunc();

            // Copies the license into the edit view model. The license itself changes only inside
            // the save callback, so closing without saving leaves it as it was.
            licenseView.ViewModel.SerialNumber     = license.SerialNumber;
            licenseView.ViewModel.IssuerDate       = license.IssueDate;
            licenseView.ViewModel.ExpireDate       = license.ExpireDate;
            licenseView.ViewModel.IssuerDepartment = license.IssuingDepartment;

            licenseView.ViewModel.SetSaveAction((serialNumber, issuerDate, expireDate, issuerDepartment) =>
            {
                license.ExpireDate         = expireDate;
                license.IssueDate          = issuerDate;
                license.IssuingDepartment  = issuerDepartment;
                license.SerialNumber       = serialNumber;

                UpdateView();
            });

            var host = _hostFactory.CreateHost();
            EditDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, licenseView);
        }

        private void HandleRemoveLicense(IContractorLicense license)
        {
            _contractor.RemoveLicense(license);

            UpdateView();
        }

        private void HandleClose()
        {
            CanCloseDialog = true;
        }

        private void UpdateView()
        {
            // Copying into a new list gives Licenses a new reference on each update, so the raised
            // change carries a fresh snapshot of the contractor's licenses.
            Licenses = _contractor.Licenses.ToList();
            RaisePropertyChanged(() => Licenses);
        }
    }
}
