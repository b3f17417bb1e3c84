/*
 * Imports the organisation's PFR connection parameters from the information service by the
 * thumbprint of the configured certificate. Configure stores the certificate and the
 * representative flag and empties the result list. InnerRun then queries the service through a WCF
 * proxy. It resolves each abonent's PFR office against the local directory and fills
 * PfrParamsList, which callers read after the run through PfrParamsList and HasParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Activity = LANBEREL.Repository.Activities.Activity;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Импорт параметров подключений ПФР организации со службы информации по отпечатку сертификата
    /// руководителя. Configure вызывается перед каждым запуском: он сбрасывает остановку и
    /// результаты прошлого запуска.
    /// </summary>
    public class PfrConnectionImportActivity : Activity, IPfrConnectionImportActivity
    {
        private readonly IPfrSettingsService _settingsService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly IWcfFactory _wcfFactory;
        /// <summary>
        /// Set only by Configure and read by InnerRun, so Configure must be called before every
        /// run.
        /// </summary>
        private X509Certificate2 _certificate;
        private bool _isRepresentative;

        public PfrConnectionImportActivity(IPfrSettingsService settingsService, IPfrDalFacade dalFacade,
            IPfrUoWService uowService, IWcfFactory wcfFactory)
        {
            _settingsService = settingsService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _wcfFactory = wcfFactory;
            // The list is created once here; Configure empties it rather than replacing it, so a
            // reference taken earlier keeps seeing the current results.
            PfrParamsList = new List<PfrConnectionParams>();
        }

        public IList<PfrConnectionParams> PfrParamsList { get; set; }

        public bool HasParameters
        {
            // True as soon as one entry exists, including an entry that only carries a "not found"
            // error.
            get { return PfrParamsList.Any(); }
        }

        public void Configure(X509Certificate2 cert, bool isRepresantative, IDictionary<string, string> additionalParams, Func<string> createModalRegion)
        {
            IsHalted = false;
            _certificate = cert;
            _isRepresentative = isRepresantative;
            // Without this a second run would append its abonents to those of the previous run.
            PfrParamsList.Clear();
        }

        /// <summary>
        /// One entry per abonent registered for the certificate; an abonent whose PFR office is not
        /// in the local directory gets an error instead of an office. For a representative nothing
        /// is imported. Any failure halts the activity.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            // A representative run ends with no progress message and leaves the list empty, as
            // Configure left it.
            if (_isRepresentative)
            {
                return;
            }
            try
            {
                progress.ReportProgress("ПФР. Получение параметров подключений...");
                using (var proxyHelper = _wcfFactory.CreateInfoServiceProxy(_settingsService.PfrServerHost, _settingsService.PfrServerPort,
                    _settingsService.PfrServerAlternativeHost, _settingsService.PfrServerAlternativePort))
                {
                    // A null response and a response with null Abonents both become an empty
                    // array, so the loop is skipped and the "not found" message is reported.
                    var abonents = proxyHelper.Proxy.SearchPfrAbonentByCert(_certificate.Thumbprint)?.Abonents
                                   ?? new InfoServiceProxy.InfoService.PfrAbonentInfo[0];
                    // The directory lookups run in a scope that suppresses the transaction.
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                    {
                        foreach (var abonent in abonents)
                        {
                            var parameters = new PfrConnectionParams
                            {
                                PFRRegisterNumber = abonent.RegNumber,
                                Email = abonent.Email,
                                PFRDepartment = _dalFacade.Repositories.PFRDepartmentRepository
                                    .Query(new PfrDepartmentQueryParam { RegNumber = abonent.DepartmentCode })
                                    .FirstOrDefault()
                            };
                            // An unknown office does not drop the abonent: the entry is still
                            // added, carrying an error and a null PFRDepartment.
                            if (parameters.PFRDepartment == null)
                            {
                                parameters.AddError(string.Format("Орган ПФР {0} не найден в справочнике", abonent.DepartmentCode));
                            }
                            PfrParamsList.Add(parameters);
                        }
                    }
                }
                progress.ReportProgress(HasParameters ? "ПФР. Параметры подключений получены." : "ПФР. Параметры подключений не найдены.");
            }
            catch (Exception e)
            {
                // Entries added before the failure stay in the list; the error is reported and the
                // activity halted instead of rethrown.
                progress.ReportError(e);
                Halt();
            }
        }
    }
}
