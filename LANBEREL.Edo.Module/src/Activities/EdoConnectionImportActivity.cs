/*
 * Looks up the subscriber identifier and email tied to a signing certificate on a remote service,
 * and stores them with the certificate in EdoParams. Configure must run before each run: it stores
 * the certificate, the representative flag, the extra parameters and a modal-region factory, and
 * replaces EdoParams. InnerRunActivity then does nothing for a representative. Otherwise it looks
 * up by company INN when the extra parameters carry a non-empty "CompanyInn" value, and by
 * certificate thumbprint alone when they don't. If the thumbprint search returns several
 * subscribers, the worker thread blocks while a selection view is shown on the UI thread. Lookup
 * failures and exceptions are recorded as errors in EdoParams, which makes HasParameters false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.LogicLayer.ConnectionImport;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Constants;
using LANBEREL.Edo.Module.Views;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Edo.Module.Activities
{
    internal class EdoConnectionImportActivity : ActivityWithExceptionHandling, LANBEREL.Edo.LogicLayer.Activities.IEdoConnectionImportActivity
    {
        private readonly ILoggerFacade _logger;
        private readonly IRegionManager _regionManager;
        private readonly IDispatcherService _dispatcherService;
        private X509Certificate2 _certificate;
        private bool _isRepresentative;

        private IEdoSettingsService _settingsService;
        private IWcfFactory _wcfFactory;

        /// <summary>
        /// Holds the extra parameters. Its "CompanyInn" entry chooses the lookup path and is sent
        /// to the server by ImportByCrm.
        /// </summary>
        private IDictionary<string, string> _additionalParams;
        /// <summary>
        /// Called on the UI thread to get the name of the region that shows the company selection
        /// view. Navigation and the view-model lookup both use that name.
        /// </summary>
        private Func<string> _createModalRegion;

        /// <summary>
        /// Used for any exception thrown during import. It is the connection message followed by
        /// the EdoParametersNotFound text.
        /// </summary>
        private readonly string connectionErrorString = "Не удалось установить подключение с сервером." + Text.EdoParametersNotFound;

        public EdoConnectionImportActivity(IEdoSettingsService settingsService, IWcfFactory wcfFactory, ILoggerFacade logger, IRegionManager regionManager, IDispatcherService dispatcherService)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _logger = logger;
            _regionManager = regionManager;
            _dispatcherService = dispatcherService;
        }

        public EdoConnectionParams EdoParams
        {
            get;
            set;
        }

        /// <summary>
        /// Clears IsHalted and replaces EdoParams with a fresh instance. Values and errors from an
        /// earlier run are therefore dropped.
        /// </summary>
        public void Configure(X509Certificate2 cert, bool isRepresantative, IDictionary<string, string> additionalParams, Func<string> createModalRegion)
        {
            this.IsHalted = false;
            _certificate = cert;
            _isRepresentative = isRepresantative;
            this._additionalParams = additionalParams;
            _createModalRegion = createModalRegion;
            EdoParams = new EdoConnectionParams();
        }

        /// <summary>
        /// False before Configure has run, because EdoParams starts as null. False again once any
        /// lookup branch has added an error.
        /// </summary>
        public bool HasParameters
        {
            get
            {
                return EdoParams != null && !EdoParams.HasError;
            }
        }

        protected override void InnerRunActivity(IProgressReport progress)
        {
            // Representatives skip the lookup, so EdoParams keeps the fresh instance created by
            // Configure.
            if (_isRepresentative)
            {
                return;
            }

            progress.ReportProgress(@"ЭДО. " + Text.ConnectingTo.SetParams(_settingsService.EDOServerHost));
            progress.ReportProgress(Text.LoadingEdoParameters);

            try
            {
                // A non-empty "CompanyInn" value sends the lookup to the EDO service with INN and
                // thumbprint. Otherwise the info service is searched by thumbprint only.
                if (!_additionalParams.GetValueWithKey("CompanyInn").IsNullEmpty())
                {
                    this.ImportByCrm(progress);
                }
                else
                {
                    this.ImportByCert(progress);
                }
            }
            catch (Exception ex)
            {
                // An exception from either path, including proxy creation, is turned into an error
                // and a progress message and then logged. It is not rethrown.
                EdoParams.AddError(connectionErrorString);
                progress.ReportProgress(connectionErrorString);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        private void ImportByCrm(IProgressReport progress)
        {
            using (var helper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
            {
                // Reached only when "CompanyInn" has a non-empty value. A null reply means no
                // subscriber matches, and that is recorded as an error.
                var abonentInfo = helper.Proxy.GetEDOAbonentSettings(_additionalParams["CompanyInn"], _certificate.Thumbprint);
                if (abonentInfo.IsNull())
                {
                    EdoParams.AddError(Text.EdoParametersNotFound);
                    progress.ReportProgress(Text.EdoParametersNotFound);
                    return;
                }

                EdoParams.AbonentIdentifier = abonentInfo.Code;
                EdoParams.Email = abonentInfo.Email;
                EdoParams.Certificate = _certificate;
                progress.ReportProgress(@"ЭДО. " + Text.GotParameters);
            }
        }

        private void ImportByCert(IProgressReport progress)
        {
            using (var helper = _wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
            {
                var abonents = helper.Proxy.SearchEdoAbonentByCert(_certificate.Thumbprint);
                // The match count picks the branch. Zero records an error, one is mapped at once,
                // and two or more let the user choose.
                switch (abonents.Abonents.Length)
                {
                    case 0:
                        EdoParams.AddError(Text.EdoParametersNotFound);
                        progress.ReportProgress(Text.EdoParametersNotFound);
                        return;
                    case 1:
                        this.MapAbonentToParams(abonents.Abonents.Single());
                        progress.ReportProgress(@"ЭДО. " + Text.GotParameters);
                        return;
                    default:
                        // Starts unsignalled, so WaitOne below blocks the worker until the
                        // selection callback calls Set.
                        var waiter = new AutoResetEvent(false);
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            var modalRegionName = _createModalRegion();
                            // The navigation callback is ignored. The view model is fetched from
                            // the same region right after, so the selection view must be present
                            // by then.
                            _regionManager.RequestNavigate(modalRegionName, ViewNames.EdoCompanySelectImportView, a => { });
                            _regionManager
                                .GetViewModel<IEdoCompanySelectImportViewModel>(modalRegionName)
                                .Configure(abonents.Abonents, (a) =>
                                {
                                    // A null choice leaves the parameters unset and is recorded
                                    // as an error, so HasParameters reports false.
                                    if (a != null)
                                    {
                                        this.MapAbonentToParams(a);
                                        progress.ReportProgress(@"ЭДО. " + Text.GotParameters);
                                    }
                                    else
                                    {
                                        EdoParams.AddError(Text.EdoParametersNotFound);
                                        progress.ReportProgress(Text.EdoParametersNotFound);
                                    }
                                    // Set is called on both branches, so the worker resumes
                                    // whether or not a company was chosen.
                                    waiter.Set();
                                });
                        });

                        // Has no timeout, so the method returns only after the selection callback
                        // has run.
                        waiter.WaitOne();
                        return;
                }
            }
        }

        /// <summary>
        /// Shared by the single-match branch and the user-choice branch. It copies the identifier
        /// and email and attaches the configured certificate.
        /// </summary>
        private void MapAbonentToParams(EdoAbonentInfo a)
        {
            EdoParams.AbonentIdentifier = a.AbonentIdentifier;
            EdoParams.Email = a.Email;
            EdoParams.Certificate = _certificate;
        }
    }
}
