/*
 * Builds the certificate store dialog. Each Create call makes a new CertificateStoreViewModel from
 * the injected store service, region manager, host factory and logger, plus the requested store
 * type. It wraps that view model in a CertificateStoreView and returns the view. When a callback
 * is given, it watches the view model's property changes and passes the selection to the callback
 * once the dialog reports that it may close.
 */
using System;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Logging;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class CertStoreDialogFactory : ICertStoreDialogFactory
    {
        private ICertificateStoreService _certStoreSrv;
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
        protected ILoggerFacade _logger;

        public CertStoreDialogFactory(
            ICertificateStoreService certStoreSrv, 
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            ILoggerFacade logger)
        {
            _certStoreSrv = certStoreSrv;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _logger = logger;
        }

        /// <summary>
        /// This is an explicit interface implementation, so Create can only be called through an
        /// ICertStoreDialogFactory reference. A null continueWith still returns a working dialog,
        /// just with no handler attached.
        /// </summary>
        IView<ICertificateStoreViewModel> ICertStoreDialogFactory.Create(StoreType storeType, Action<X509Certificate2> continueWith)
        {
            var viewModel = new CertificateStoreViewModel(_certStoreSrv, _regionManager, _hostFactory, storeType, _logger);
            var certificateStoreView = new CertificateStoreView(viewModel);

            if (continueWith != null)
            {
                // The handler reacts to every property change, not only CanCloseDialog. Each
                // change raised while CanCloseDialog is true calls continueWith again, and with no
                // selection it receives null.
                certificateStoreView.ViewModel.PropertyChanged += 
                (s, e) => 
                { 
                    if (certificateStoreView.ViewModel.CanCloseDialog)
                    {
                        continueWith(certificateStoreView.ViewModel.SelectedCertificate?.AdaptedItem);
                        GC.Collect();
                    }
                };
            }

            return certificateStoreView;
        }
    }
}
