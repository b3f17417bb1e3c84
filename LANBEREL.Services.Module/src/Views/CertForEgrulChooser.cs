/*
 * Resolves which certificate service requests use and passes it on through the callback. When the
 * setting is filled, the callback runs at most once, synchronously. Any failure on that path
 * raises the error dialog and returns without calling it. Otherwise the dialog's view model
 * receives the callback and decides when to call it.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Выбор сертификата для запросов к сервисам: компания из настройки
    /// "inf:CompanyForEgrulCertIdentifier" либо диалог выбора сертификата.
    /// </summary>
    internal static class CertForEgrulChooser
    {
        public static void Choose(IApplicationSettingsService appSettings, IApplicationDataState appState, IHostContentFactory hostFactory,
            IRegionManager regionManager, CanCloseUserDialogRequestt certDialogRequest, UserDialogRequest errorDialog, Action<X509Certificate2> callback)
        {
            var companyWithCertFromSettings = appSettings.GetSetting<string>("inf:CompanyForEgrulCertIdentifier");
            if (!string.IsNullOrEmpty(companyWithCertFromSettings))
            {
                // Companies are matched by comparing Identifier.ToString() with the setting text,
                // so the setting must hold the identifier in exactly that string form.
                var company = appState.CompaniesAvailableForCurrentUser.FirstOrDefault(c => c.Identifier.ToString() == companyWithCertFromSettings);
                if (company == null)
                {
                    errorDialog.Raise("Не найдена компания с сертификатом для ЕГРЮЛ");
                    return;
                }
                if (company.CeoCertificate == null)
                {
                    errorDialog.Raise("У компании не найден сертификат для ЕГРЮЛ");
                    return;
                }

                // Only reached when both the company and its CeoCertificate exist.
                callback(company.CeoCertificate);
            }
            else
            {
                ChooseInDialog(hostFactory, regionManager, certDialogRequest, callback);
            }
        }

        /// <summary>
        /// Показывает диалог выбора сертификата; выбранный сертификат передается в callback.
        /// </summary>
        private static void ChooseInDialog(IHostContentFactory hostFactory, IRegionManager regionManager,
            CanCloseUserDialogRequestt certDialogRequest, Action<X509Certificate2> callback)
        {
            var regionContainerHost = hostFactory.CreateHost();
            certDialogRequest.Raise(regionContainerHost);
            // The host region is navigated right after the dialog is raised.
            regionManager.RequestNavigate(regionContainerHost.RegionName, ViewNames.ChooseCertForEgrulView);

            // Single throws unless exactly one view is active in the region, so navigation must
            // have finished synchronously. Configure hands the callback to the view model, which
            // calls it once a certificate is chosen.
            var currentView = regionManager.Regions[regionContainerHost.RegionName].ActiveViews.Single();
            ((IView<IChooseCertForEgrulViewModel>)currentView).ViewModel.Configure(callback);
        }
    }
}
