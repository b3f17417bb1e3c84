/*
 * Gets a company's parameters for the exchange-participant certificate and builds a company entity
 * from them through the companies repository. InnerRun reads the update server host and port from
 * settings and opens an SPS client proxy. It signs the certificate thumbprint with that
 * certificate and asks the service for abonent data. If data arrives, the entity, a CompanyData
 * copy and the AdditionalParams dictionary are filled from it. Otherwise the entity is built from
 * fields read out of the certificate itself. Callers read the results from Company,
 * CompanyDataFromCRM, AdditionalParams and CompositCompanyAndModul, and any exception halts the
 * activity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using TORDALOR.Crypto.FZ63;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Misc;
using SPSClientServiceProxy.SPSClientServiceReference;
using X509Certificate = System.Security.Cryptography.X509Certificates.X509Certificate;
using CertHelper = TORDALOR.Crypto.Helper;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Resources;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    class GetCompanyParametersActivity : Activity, IGetCompanyParametersActivity
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dalFacade">Фасад</param>
        /// <param name="certificate">Сертификат участника обмена</param>
        /// <exception cref="ArgumentNullException">Сертификат или фасад не установлен</exception>
        public GetCompanyParametersActivity(IApplicationSettingsService settingsService, IWcfFactory wcfFactory, IInfrastructureDalFacade dalFacade, X509Certificate2 certificate, ILoggerFacade loggerFacade)
        {
            // The settings service, DAL facade and certificate are required; the constructor
            // throws ArgumentNullException before any field is assigned.
            if (settingsService == null)
                throw new ArgumentNullException("settingsService");
            if (dalFacade == null)
                throw new ArgumentNullException("dalFacade");
            if (certificate == null)
                throw new ArgumentNullException("certificate");

            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _dalFacade = dalFacade;
            _loggerFacade = loggerFacade;

            _certificate = certificate;

            // The event args start marked as an import; the taxpayer type and company are filled
            // in by InnerRun only on success.
            CompositCompanyAndModul = new CompositCompanyAndModulEventArgs { IsImport = true };
            // инициализация доп. параметров
            AdditionalParams = new Dictionary<string, string>();
        }
        
        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            // Everything, including the settings lookup and the connection, runs inside this try,
            // so any failure ends in the catch at the bottom, which logs, reports and halts.
            try
            {
                string host = _settingsService.GetSetting<string>("inf:UpdateServerHost");
                int port = _settingsService.GetSetting<int>("inf:UpdateServerPort");

                progress.ReportProgress(Resources.Infrastructure.Text.ConnectingTo.SetParams(host));

                // The using block disposes the proxy wrapper once the company has been built, or
                // when an exception escapes.
                using (var wcf = _wcfFactory.CreateSPSClientServiceProxy(host, port))
                {
                    wcf.Proxy.Open();
                    progress.ReportProgress(Resources.Infrastructure.Text.LoadingCompanyParameters);
                    // The signed content is the UTF-8 bytes of the thumbprint string. The service
                    // receives this signed thumbprint and presumably identifies the abonent by it.
                    var guid = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(_certificate.Thumbprint));
                    var output = new MemoryStream();
                    try
                    {
                        // Any exception from looking up or attaching the key provider info is
                        // swallowed, and the finally block signs regardless.
                        var cryptProv = Key.GetCRYPT_KEY_PROV_INFO(_certificate.Thumbprint, "My", StoreLocation.CurrentUser);
                        Key.SetCRYPT_KEY_PROV_INFO(_certificate, cryptProv);
                    }
                    catch
                    { 
                    }
                    finally
                    {
                        // Signing writes the CMS message into output, with only the end
                        // certificate included (X509IncludeOption.EndCertOnly).
                        CMS.Sign(_certificate, guid, output, false, System.Security.Cryptography.X509Certificates.X509IncludeOption.EndCertOnly, null);
                    }

                    var signedMessage = Convert.ToBase64String(output.ToArray());

                    AbonentData data = null;
                    // A service failure is only logged, so data stays null and the
                    // certificate-based branch below takes over instead of halting.
                    try
                    {
                        data = wcf.Proxy.GetAbonentData(signedMessage);
                    }
                    catch (Exception ex)
                    {
                        _loggerFacade.Log(string.Format("Ошибка получения данных из CRM: {0}", ex.FullMessage()),
                                      Category.Exception, Priority.Medium);
                    }

                    ICompany companyInDb;
                    if (data != null)
                    {
                        CompanyDataFromCRM = new CompanyData();
                        progress.ReportProgress(Resources.Infrastructure.Text.GotParameters);
                        // SetRequiredParams takes INN and OGRN from the service, and the resulting
                        // entity's InnString is what feeds the length check and the CompanyInn
                        // key.
                        companyInDb = _dalFacade.Repositories.CompaniesRepository.CreateNew()
                            .SetRequiredParams(data.INN, data.OGRN).SetFullName(data.FullName).Done();

                        AdditionalParams["CompanyInn"] = companyInDb.InnString;
                        // TaxIdentifier and the SOSServerAbonentID key both receive the same
                        // service value.
                        CompanyDataFromCRM.TaxIdentifier = data.SOSServerAbonentID;
                        AdditionalParams["SOSServerAbonentID"] = data.SOSServerAbonentID;

                        CompanyDataFromCRM.Ogrn = data.OGRN;
                        // A 10-character INN is treated as a legal entity. Any other length is an
                        // individual, who counts as working when an PRIBEVIO registry number is
                        // present.
                        if (companyInDb.InnString.Length == 10)
                        {
                            companyInDb.TaxpayerType = TaxpayerTypeEnum.Organization;
                            // Only this branch writes the taxpayer type to CompositCompanyAndModul
                            // early, but the assignment after the branches overwrites it for every
                            // path anyway.
                            this.CompositCompanyAndModul.TaxpayerType = TaxpayerTypeEnum.Organization;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(data.PRIBEVIOReestrNumber))
                            {
                                companyInDb.TaxpayerType = CompanyDataFromCRM.TaxpayerType = TaxpayerTypeEnum.IndividualWithWorkers;
                            }
                            else
                            {
                                companyInDb.TaxpayerType = TaxpayerTypeEnum.IndividualWithoutWorkers;
                            }
                            CompanyDataFromCRM.TaxpayerType = companyInDb.TaxpayerType;
                        }

                        
                        // Name fields are written to the entity and the CRM copy in one chained
                        // assignment. The service's SecondName becomes MiddleName.
                        CompanyDataFromCRM.OrgFullName = data.FullName;
                        companyInDb.CompanyShortName = CompanyDataFromCRM.OrgShortName = data.ShortName;
                        companyInDb.FirstName = CompanyDataFromCRM.FirstName = data.FirstName;
                        companyInDb.MiddleName = CompanyDataFromCRM.MiddleName = data.SecondName;
                        companyInDb.LastName = CompanyDataFromCRM.LastName = data.LastName;

                        // These keys are written even when the service value is null or empty. The
                        // register-number list, by contrast, gets an entry only when the value is
                        // non-empty.
                        AdditionalParams["PFRRegisterNumber"] = data.PFRRegisterNumber;
                        AdditionalParams["PFRDepartmentCode"] = data.PFRDepartmentCode;
                        if (!data.PFRRegisterNumber.IsNullEmpty())
                        {
                            CompanyDataFromCRM.PfrRegNumbers.Add(data.PFRRegisterNumber);
                        }

                        // The second PFR pair is stored only when the second department code is
                        // present. Example: department code 2 present and register number 2 empty
                        // gives both keys but no second list entry.
                        if (!string.IsNullOrEmpty(data.PFRDepartmentCode2))
                        {
                            AdditionalParams["PFRDepartmentCode2"] = data.PFRDepartmentCode2;
                            AdditionalParams["PFRRegisterNumber2"] = data.PFRRegisterNumber2;
                            if (!data.PFRRegisterNumber2.IsNullEmpty())
                            {
                                CompanyDataFromCRM.PfrRegNumbers.Add(data.PFRRegisterNumber2);
                            }
                        }

                        // TOGSNumber is kept only in the dictionary, while OKPO also goes into the
                        // OKPOs list when non-empty.
                        AdditionalParams["TOGSNumber"] = data.TOGSNumber;
                        AdditionalParams["OKPO"] = data.OKPO;
                        if (!data.OKPO.IsNullEmpty())
                        {
                            CompanyDataFromCRM.OKPOs.Add(data.OKPO);
                        }
                        
                        AdditionalParams["PRIBEVIOReestrNumber"] = data.PRIBEVIOReestrNumber;
                        if (!data.PRIBEVIOReestrNumber.IsNullEmpty())
                        {
                            CompanyDataFromCRM.PribevioRegNumbers.Add(data.PRIBEVIOReestrNumber);
                        }
                        // Without an address from the service the entity and CRM copy keep
                        // whatever address they were created with. With one, every missing part
                        // becomes an empty string rather than null.
                        if (data.Address != null)
                        {
                            IAddress address = new Address();
                            companyInDb.Address = address;
                            var addressInfo = CompanyDataFromCRM.Address = new AddressInfo();

                            address.City = addressInfo.City = data.Address.City ?? string.Empty;
                            address.House = addressInfo.House = data.Address.House ?? string.Empty;
                            address.Housing = addressInfo.Housing = data.Address.Housing ?? string.Empty;
                            address.Locality = addressInfo.Locality = data.Address.Locality ?? string.Empty;
                            // The service's Flat is stored as Office and PostIndex as Postcode.
                            address.Office = addressInfo.Office = data.Address.Flat ?? string.Empty;
                            address.Postcode = addressInfo.Postcode = data.Address.PostIndex ?? string.Empty;
                            address.Region = addressInfo.District = data.Address.District ?? string.Empty;
                            // Region and Street from the service reach only the CRM copy, not the
                            // entity.
                            addressInfo.Region = data.Address.Region ?? string.Empty;
                            // A nullable region code becomes its decimal text, or an empty string
                            // when absent.
                            address.RegionCode = addressInfo.RegionCode = data.Address.RegionCode.HasValue ? data.Address.RegionCode.ToString() : string.Empty;
                            addressInfo.Street = data.Address.Street ?? string.Empty;
                        }
                    }
                    else
                    {
                        // Fallback when the service gave nothing. The INN from the certificate
                        // decides the branch through GetOrgType, and OGRN or OGRNIP is read from
                        // the subject by OID.
                        var inn = CertHelper.GetInnFromCertificate(_certificate);
                        if (inn.GetOrgType() == OrganizationType.LegalEntity)
                        {
                            // Doubled quotes are collapsed, then one pair of enclosing quotes is
                            // stripped. Example: ""Alpha"" becomes "Alpha" and then Alpha.
                            var fullName = CertHelper.GetSubjectName(_certificate).Replace("\"\"", "\"");
                            if (fullName.StartsWith("\"") && fullName.EndsWith("\""))
                            {
                                fullName = fullName.Substring(1, fullName.Length - 2);
                            }
                            companyInDb = _dalFacade.Repositories.CompaniesRepository.CreateNew()
                                .SetRequiredParams(inn, CertHelper.GetSubjectComponentBouncyCastle(_certificate, Oids.OGRN.Id))
                                .SetFullName(fullName).Done();
                            companyInDb.TaxpayerType = TaxpayerTypeEnum.Organization;
                        }
                        else
                        {
                            // The full name is the person's FIO prefixed with "ИП", and the name
                            // parts come from the parsed FIO entity.
                            var fio = new FioEntity(CertHelper.GetFioFromNameComponent(_certificate.Subject));
                            companyInDb = _dalFacade.Repositories.CompaniesRepository.CreateNew().SetRequiredParams(inn, CertHelper.GetSubjectComponentBouncyCastle(_certificate, Oids.OGRNIP.Id))
                                .SetFullName(string.Format("ИП {0}", fio)).Done();
                            // On this certificate-only path an individual is always treated as
                            // having workers, unlike the service path, which decides by the
                            // registry number.
                            companyInDb.TaxpayerType = TaxpayerTypeEnum.IndividualWithWorkers;
                            companyInDb.FirstName = fio.Имя;
                            companyInDb.MiddleName = fio.Отчество;
                            companyInDb.LastName = fio.Фамилия;
                        }
                    }

                    // Both paths converge here: the certificate is attached as the CEO certificate
                    // and the results are published. If an exception occurs first, Company stays
                    // unset.
                    companyInDb.CeoCertificate = _certificate;
                    CompositCompanyAndModul.TaxpayerType = companyInDb.TaxpayerType;
                    CompositCompanyAndModul.Company = companyInDb;
                    Company = companyInDb;
                }
            }
            catch (Exception e)
            {
                // The full exception text is logged and reported to progress, then Halt marks the
                // activity stopped so callers can tell there is no usable result.
                _loggerFacade.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                progress.ReportError(e);
                this.Halt();
            }
        }

        /// <summary>
        /// Set only at the end of a successful run; before that, or after a halt, it holds whatever
        /// it held before.
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Filled only on the service path; on the certificate fallback it stays empty.
        /// </summary>
        public IDictionary<string, string> AdditionalParams { get; set; }

        /// <summary>
        /// Created only when the service returned data, so it remains null on the certificate
        /// fallback.
        /// </summary>
        public CompanyData CompanyDataFromCRM { get; set; }

        
        /// <summary>
        /// Created in the constructor with IsImport set; InnerRun later sets its Company and
        /// TaxpayerType.
        /// </summary>
        public CompositCompanyAndModulEventArgs CompositCompanyAndModul { get; set; }

        private IApplicationSettingsService _settingsService;

        private IWcfFactory _wcfFactory;

        /// <summary>
        /// Фасад
        /// </summary>
        private IInfrastructureDalFacade _dalFacade;

        /// <summary>
        /// Сертификат участника обмена
        /// </summary>
        private X509Certificate2 _certificate;


        /// <summary>
        /// Used for both the service-error log and the final exception log, but the constructor
        /// does not check it for null.
        /// </summary>
        private readonly ILoggerFacade _loggerFacade;
    }
}
