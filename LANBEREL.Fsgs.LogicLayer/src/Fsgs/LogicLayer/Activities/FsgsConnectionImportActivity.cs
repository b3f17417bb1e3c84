/*
 * Imports FSGS connection parameters for a company from a remote info service into FsgsParams.
 * Configure must run first: it stores the certificate, the representative flag and the additional
 * parameters, and clears earlier results. For a non-representative, InnerRun reads the server host
 * and port from settings and looks up either by the TOGSNumber code or by the certificate
 * thumbprint. Both paths open a WCF info service proxy, fetch department info, resolve a
 * department entity through SetFsgsDepartment and add the filled FsgsConnectionParams. Any failure
 * is reported and halts the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	public class FsgsConnectionImportActivity : Activity, IFsgsConnectionImportActivity
    {
        private X509Certificate2 _certificate;
        private bool _isRepresentative;
        /// <summary>
        /// Set by Configure; TOGSNumber picks the lookup path, and OKPO, read with the indexer, is
        /// required on the code path, where a missing key throws.
        /// </summary>
        private IDictionary<string, string> _additionalParams;

        private IFsgsSettingsService _settingsService;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private IWcfFactory _wcfFactory;

        /// <summary>
        /// Results of the last run: one entry per abonent found by certificate, or a single entry
        /// on the code path. An entry may carry only an error. Only Configure clears it.
        /// </summary>
        public ICollection<FsgsConnectionParams> FsgsParams
        {
            get; 
        } = new List<FsgsConnectionParams>();

        public FsgsConnectionImportActivity(IFsgsSettingsService settingsService, 
            IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IWcfFactory wcfFactory)
        {
            _settingsService = settingsService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _wcfFactory = wcfFactory;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // A representative imports nothing, so FsgsParams stays empty after Configure and
                // HasParameters is false.
                if (_isRepresentative == false)
                {
                    var host = _settingsService.GetSetting<string>("fsgs:FsgsServerHost");
                    var port = _settingsService.GetSetting<int>("fsgs:FsgsServerPort");

                    progress.ReportProgress("ФСГС. " + Text.ConnectingTo.SetParams(host));
                    progress.ReportProgress(Text.LoadingCompanyFsgsParameters);

                    var togsNumber = _additionalParams.GetValueWithKey("TOGSNumber");

                    if (!togsNumber.IsNullEmpty())
                    {
                        ImportByCrm(host, port, togsNumber);
                    }
                    else
                    {
                        ImportByCert(host, port);
                    }            

                    // Entries holding only a not-found error still count, so GotParameters is
                    // reported whenever any entry was added.
                    progress.ReportProgress("ФСГС. " + (FsgsParams.Any() ? Text.GotParameters : Text.FsgsParametersNotFound));
                }
            }
            catch (Exception e)
            {
                // Exceptions from either path end here, including those rethrown by
                // GetAbonentEmailAndDivision. Entries added before the failure stay in FsgsParams,
                // and Halt stops the activity.
                progress.ReportError(e);
                Halt();
            }
        }

        private void ImportByCert(string host, int port)
        {
            using (var proxyHelper = _wcfFactory.CreateInfoServiceProxy(host, port, _settingsService.ServerAlternativeHost, _settingsService.ServerAlternativePort))
            {
                var searchResp = proxyHelper.Proxy.SearchFsgsAbonentByCert(_certificate.Thumbprint);

                // A response without an abonent list adds nothing.
                if (searchResp.Abonents != null)
                foreach (var abonent in searchResp.Abonents)
                {
                    var fsgsParam = new FsgsConnectionParams();

                    var fsgsParams = proxyHelper.Proxy.GetFsgsInfo(abonent.DepartmentCode);

                    if (fsgsParams == null)
                    {
                        // The entry is still added with its error, so each found abonent yields
                        // exactly one entry.
                        fsgsParam.AddError(Text.FsgsParametersNotFound);
                    }
                    else
                    {
                        // The department code becomes RegNumber so SetFsgsDepartment matches or
                        // names the department by it.
                        fsgsParams.RegNumber = abonent.DepartmentCode;
                        // A null certificate list counts as empty and null items are skipped; each
                        // remaining byte array is parsed into an X509Certificate2.
                        fsgsParam.FSGSDepartment = SetFsgsDepartment(fsgsParams, (fsgsParams.Certificates ?? new byte[0][])
                            .Where(c => c != null)
                            .Select(c => new X509Certificate2(c)).ToList<X509Certificate2>());

                        fsgsParam.OKPO = abonent.Okpo;
                        fsgsParam.DepartmentDivisionCode = abonent.DivisionCode;
                        fsgsParam.Email = abonent.Email;
                    }
                    FsgsParams.Add(fsgsParam);
                }
            }
        }

        /// <summary>
        /// Tries the first two characters of the code, then the whole code: for a code 4512,
        /// GetFsgsInfo("45") is asked first and GetFsgsInfo("4512") only if that returns null. A
        /// code shorter than two characters makes Substring throw, which InnerRun reports.
        /// RegNumber then records whichever code matched.
        /// </summary>
        private void ImportByCrm(string host, int port, string togsCode4chars)
        {
            using (var proxyHelper = _wcfFactory.CreateInfoServiceProxy(host, port, _settingsService.ServerAlternativeHost, _settingsService.ServerAlternativePort))
            {
                var fsgsParam = new FsgsConnectionParams();
                var infoService = proxyHelper.Proxy;

                var regNumber = togsCode4chars.Substring(0, 2);
                var fsgsParams = infoService.GetFsgsInfo(regNumber);
         
                if (fsgsParams == null)
                {
                    regNumber = togsCode4chars;
                    fsgsParams = infoService.GetFsgsInfo(regNumber);
                }

                if (fsgsParams == null)
                {
                    fsgsParam.AddError(Text.FsgsParametersNotFound);
                }
                else
                {
                    fsgsParams.RegNumber = regNumber;

                    var certificates = new List<X509Certificate2>();

                    foreach (var c in fsgsParams.Certificates ?? new byte[0][])
                    {
                        if (c != null)
                        {
                            var cert = new X509Certificate2(c);
                            certificates.Add(cert);
                        }
                    }

                    fsgsParam.FSGSDepartment = SetFsgsDepartment(fsgsParams, certificates);
                    // OKPO comes from the additional parameters, not from the service response.
                    fsgsParam.OKPO = _additionalParams["OKPO"];

                    // If no matching abonent is found this throws, so the Add below is skipped and
                    // the code path adds no entry.
                    GetAbonentEmailAndDivision(host, port, _settingsService.ServerAlternativeHost, _settingsService.ServerAlternativePort, fsgsParam);
                }

                FsgsParams.Add(fsgsParam);
            }
        }

        /// <summary>
        /// Returns the department stored under parameters.RegNumber, or builds a new one from the
        /// service data when none exists. An existing department is returned unchanged;
        /// certificates are attached only to a new one. The scope suppresses any ambient
        /// transaction.
        /// </summary>
        private IDepartment SetFsgsDepartment(PFRInfo parameters, List<X509Certificate2> certificates)
        {
            using (var scope = _uowService.GetScope(participationMode: UnitOfWorkScopeTransactionOptions.Suppress))
            {
                var searchDepartmentParams = new FsgsDepartmentQueryParam()
                {
                    RegNumber = parameters.RegNumber
                };

                var department = _dalFacade.Repositories.DepartmentRepository.Query(searchDepartmentParams)
                    .FirstOrDefault();

                if (department == null)
                {
                    var newDepartment = _dalFacade.Repositories.DepartmentRepository.CreateNew().Done();

                    newDepartment.Identifier = Guid.NewGuid();
                    newDepartment.Name = parameters.RegNumber;
                    // The service value is converted by its number, so both enums must use the
                    // same numeric values.
                    newDepartment.PackageVersion = (PackageVersion)(int)parameters.PackageVersion;
                    newDepartment.TimeZone = parameters.TimeZone;
                    newDepartment.Email = parameters.Email;
                    newDepartment.RegNumber = parameters.RegNumber;

                    foreach (var certificate in certificates)
                    {
                        newDepartment.AddCertificate(certificate);
                    }                 

                    return newDepartment;
                }
                else
                {
                    return department;
                }
            }
        }

        /// <summary>
        /// Opens its own proxy to search abonents by OKPO and keeps the one whose thumbprint equals
        /// the configured certificate's. Any failure, including no match or a null abonent list, is
        /// rethrown as a new exception whose message embeds the original, which is kept as the
        /// inner exception.
        /// </summary>
        private void GetAbonentEmailAndDivision(string host, int port, string altHost, int? altPort, FsgsConnectionParams connectionParams)
        {
            using (var proxyHelper = _wcfFactory.CreateInfoServiceProxy(host, port, altHost, altPort))
            {
                proxyHelper.Proxy.Open();
                try
                {
                    var searchResp = proxyHelper.Proxy.SearchFsgsAbonent(_additionalParams["OKPO"]);

                    var abonent = searchResp.Abonents?.FirstOrDefault(a => a.CertificateThumbprint == _certificate.Thumbprint);

                    if (abonent == null)
                        throw new Exception(Text.FsgsAbonentParametersNotFound.SetParams(_additionalParams["OKPO"]));

                    connectionParams.Email = abonent.Email;
                    connectionParams.DepartmentDivisionCode = abonent.DivisionCode;
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format(Text.GettingCompanyFsgsParametersError, e.Message), e);
                }
            }
        }

        /// <summary>
        /// Must precede each run: clearing IsHalted lets an activity halted by an earlier failure
        /// run again, and emptying FsgsParams keeps results from piling up.
        /// </summary>
        public void Configure(X509Certificate2 cert, bool isRepresantative, IDictionary<string, string> additionalParams, Func<string> createModalRegion)
        {
            IsHalted = false;
            _certificate = cert;
            _isRepresentative = isRepresantative;
            _additionalParams = additionalParams;
            FsgsParams.Clear();
        }

        public bool HasParameters => FsgsParams.Any();
    }
}
