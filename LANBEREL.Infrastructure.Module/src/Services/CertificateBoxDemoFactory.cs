/*
 * Supplies certificate-box view models that always show one demo certificate. The same four
 * services go into every CertificateBoxViewModel, and the view model receives GetCert as its
 * lookup. Whenever a thumbprint is set, that lookup loads the certificate bundled in the demo
 * resources, so any thumbprint and store type end up showing that same certificate.
 */
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class CertificateBoxDemoFactory : ICertificateBoxFactory
    {
        /// <summary>
        /// These four services are stored only to be handed to each new CertificateBoxViewModel;
        /// this factory never calls them itself.
        /// </summary>
        private ICertificateStoreService _certStoreSrv;
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
        private ICertStoreDialogFactory _certDlgFactory;

        public CertificateBoxDemoFactory(
            ICertificateStoreService certStoreSrv,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            ICertStoreDialogFactory certDlgFactory)
        {
            _certStoreSrv = certStoreSrv;
            _hostFactory = hostFactory;
            _certDlgFactory = certDlgFactory;
            _regionManager = regionManager;
        }

        ///<inheritdoc cref="LANBEREL.Infrastructure.Interface.Services.ICertificateBoxFactory"/>
        public ICertificateBoxViewModel CreateCertificateBox()
        {
            // Demo mode: every box gets the bundled demo certificate regardless of thumbprint or
            // store.
            return new CertificateBoxViewModel(_certStoreSrv, _regionManager, _hostFactory, _certDlgFactory, StoreType.Private, GetCert);
        }

        ///<inheritdoc cref="LANBEREL.Infrastructure.Interface.Services.ICertificateBoxFactory"/>
        public ICertificateBoxViewModel CreateCertificateBox(string thumbprint, StoreType storeType)
        {
            var viewModel = new CertificateBoxViewModel(_certStoreSrv, _regionManager, _hostFactory, _certDlgFactory, storeType, GetCert);
            // Setting the thumbprint after construction runs the setter, which calls GetCert and
            // fills the certificate. That setter does not refresh command availability.
            viewModel.CertificateThumbprint = thumbprint;
            return viewModel;
        }

        private X509Certificate2 GetCert(string thumbprint, StoreType storeType)
        {
            // The thumbprint and store type are ignored, so any thumbprint shows the demo
            // certificate.
            return new X509Certificate2(Resources.Demo.DemoResources.DemoCertificate);
        }
    }
}
