/*
 * Creates certificate box view models that share the injected store service, region manager, host
 * factory and dialog factory. Each one gets GetCert as its lookup from thumbprint and store type
 * to a certificate. The parameterless overload targets the Private store with nothing chosen. The
 * other overload sets the thumbprint right after construction, and that setter runs the lookup at
 * once, so the box starts out showing either the stored certificate or its not-found state.
 */
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto.Extensions;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.Module.Services
{
    /// <summary>
    /// Реализует фабрику создания ViewModel'ей компонентов выбора сертификата
    /// </summary>
    public class CertificateBoxFactory : ICertificateBoxFactory
    {
        private ICertificateStoreService _certStoreSrv;
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
        private ICertStoreDialogFactory _certDlgFactory;

        public CertificateBoxFactory(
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
            return new CertificateBoxViewModel(_certStoreSrv, _regionManager, _hostFactory, _certDlgFactory, StoreType.Private, GetCert);
        }

        ///<inheritdoc cref="LANBEREL.Infrastructure.Interface.Services.ICertificateBoxFactory"/>
        public ICertificateBoxViewModel CreateCertificateBox(string thumbprint, StoreType storeType)
        {
            var viewModel = new CertificateBoxViewModel(_certStoreSrv, _regionManager, _hostFactory, _certDlgFactory, storeType, GetCert);
            viewModel.CertificateThumbprint = thumbprint;
            return viewModel;
        }

        /// <summary>
        /// Converts the store type to its string name with ToStringValue and searches the store
        /// location read from the crypto settings. What is returned for an unknown or null
        /// thumbprint is decided by FindCertificate.
        /// </summary>
        private X509Certificate2 GetCert(string thumbprint, StoreType storeType)
        {
            return X509CertificateExtentions.FindCertificate(thumbprint, storeType.ToStringValue(), TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);
        }
    }
}
