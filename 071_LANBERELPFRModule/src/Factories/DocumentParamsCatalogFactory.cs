using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto.FZ63;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;
using Helper = TORDALOR.Crypto.Helper;

namespace LANBEREL.Pfr.Module.Factories
{
    public class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
    {
        private readonly ICryptoService _cryptoService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerFacade _logger;
        private readonly IVerifySignService _verifySignService;
        private IPfrModuleEnvironment _environment;
        private IVariableResources _varResources;

        public DocumentParamsCatalogFactory(IPfrModuleEnvironment moduleEnvironment, ICryptoService cryptoService,
            ILoggerFacade logger, IVariableResources varResources,
            IEventAggregator eventAggregator, IVerifySignService verifySignService)
        {
            _environment = moduleEnvironment;
            _cryptoService = cryptoService;
            _varResources = varResources;
            _logger = logger;
            _eventAggregator = eventAggregator;
            _verifySignService = verifySignService;
        }

        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode);

            return result;
        }

        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog, IEnumerable<ISignature> signs)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode);
            AddSignInfo(document, signs, result);

            return result;
        }

        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog, IEnumerable<ISignature> signs, ITransaction transaction)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode, transaction);
            AddSignInfo(document, signs, result);

            return result;
        }

        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog, ITransaction transaction)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode, transaction);

            return result;
        }

        private void AddSignInfo(IDocument doc, IEnumerable<ISignature> signs, IParamsCatalog<object> catalog)
        {
            ICollection<SignInfo> signsInfo = new List<SignInfo>();
            foreach (ISignature sign in signs)
            {
                X509Certificate2 cert = null;

                try
                {
                    _verifySignService.VerifySign(doc.Content, sign.Content, ref cert);
                }
                catch (Exception e)
                {
                    _logger.Log(string.Format("Ошибка проверки подписи {0}: {1}", sign.Identifier, e.Message),
                        Category.Exception, Priority.Low);
                }

                if (cert == null && !string.IsNullOrEmpty(sign.CertThumbprint))
                {
                    cert = _cryptoService.CertLocator.FindCert(sign.CertThumbprint);
                }

                if (cert != null)
                {
                    var signInfo = new SignInfo
                    {
                        CertificateDateEnd = DateTime.Parse(cert.GetExpirationDateString()),
                        CertificateDateStart = DateTime.Parse(cert.GetEffectiveDateString()),
                        CertificateIssuer = cert.Issuer,
                        CertificateOwner = cert.Subject,
                        CertificateSerialNumber = cert.SerialNumber
                    };

                    signsInfo.Add(signInfo);
                }
            }

            if (signsInfo.Any())
            {
                catalog.AddParameter(FormParams.Sign.Signatures, signsInfo);
            }
        }

        private void GetParams(IDocument document, IConnection connection, IParamsCatalog<object> catalog, ViewMode viewMode)
        {
            string app = "Фельдъегерь";
            string ver = _varResources.ProductVersion;
            ver = ver.Length > 10 ? ver.Substring(0, 10) : ver;

            catalog.AddParameter(FormParams.PFR.RegNumber, connection.RegistrationNumber)
                .AddParameter(FormParams.PFR.REESeqNumber, "000000")
                .AddParameter(FormParams.PFR.BirCode, "0")
                .AddParameter(FormParams.PFR.ApplicationName, app.ToUpper())
                .AddParameter(FormParams.PFR.ApplicationVer, ver)
                .AddParameter(FormParams.PFR.ApplicationAll, $"{app}{ver}")
                .AddParameter(FormParams.PFR.DocSource, PfrDocumentDataSource.Web.GetStringValueFrom())
                .AddParameter(FormParams.PFR.DepartmentCode, connection.MainPfrDepartment.PFRCode)
                .AddParameter(FormParams.PFR.DepartmentDate, DateTime.Now)
                .AddParameter(FormParams.Other.ComputerName, Guid.NewGuid())
                .AddParameter(FormParams.Shared.ModuleCode, ModuleType.UchetKonvert.ToDescription().ToLower())
                .AddParameter(FormParams.PFR.DepartmentCode2, connection.MainPfrDepartment.PFRCode)
                .AddParameter(FormParams.PFR.DepartmentEmail, connection.Email)
                .AddParameter(FormParams.PFR.EmailDepartment, connection.MainPfrDepartment.Email);

            AddCompanyData(connection, catalog, viewMode);
            AddRepresentativeInfoForProcuration(connection, catalog, viewMode);
            AddEnvironmentParams(catalog);
            AddSpecificParamsByDocType(document.DocumentType, catalog);

            switch (viewMode)
            {
                case ViewMode.Operator:
                case ViewMode.Auditor:
                    catalog.AddParameter(FormParams.PFR.PackNumber, (connection.PackNumber ?? 1).ToString());
                    break;

                case ViewMode.UserEditable:
                case ViewMode.UserReadOnly:
                    var fileName = new PFRFileName(document?.FileName.EmptyIfNull());
                    if (fileName.PackNumber != null)
                    {
                        catalog.AddParameter(FormParams.PFR.PackNumber, fileName.PackNumber.TrimStart('0'));
                    }

                    break;
            }

            if (viewMode != ViewMode.UserEditable)
            {
                object packNumber = catalog.GetParameter(FormParams.PFR.PackNumber);
                catalog.AddParameter(FormParams.PFR.PackNumberForTransaction,
                    new Func<object>(() => catalog.GetParameter(FormParams.PFR.PackNumber) ?? packNumber));
            }
        }

        private void GetParams(IDocument document, IConnection connection, IParamsCatalog<object> catalog,
            ViewMode viewMode, ITransaction transaction)
        {
            GetParams(document, connection, catalog, viewMode);

            catalog.AddParameter(FormParams.PFR.FromRegNumber, transaction.FromRegNumber)
                .AddParameter(FormParams.PFR.ToRegNumber, transaction.ToRegNumber);
        }

        private void AddRepresentativeInfoForProcuration(IConnection connection, IParamsCatalog<object> catalog,
            ViewMode viewMode)
        {
            if (connection.Company.RepresentedBy != null)
            {
                if (connection.Company.RepresentedBy.TaxpayerType == TaxpayerTypeEnum.IP ||
                    connection.Company.RepresentedBy.TaxpayerType == TaxpayerTypeEnum.Physical)
                {
                    if (!connection.Company.RepresentedBy.FirstName.IsNullEmptyOrWhiteSpace())
                    {
                        catalog.AddParameter(FormParams.Representative.Firstname,
                            connection.Company.RepresentedBy.FirstName);
                    }

                    if (!connection.Company.RepresentedBy.LastName.IsNullEmptyOrWhiteSpace())
                    {
                        catalog.AddParameter(FormParams.Representative.Lastname,
                            connection.Company.RepresentedBy.LastName);
                    }

                    if (!connection.Company.RepresentedBy.MiddleName.IsNullEmptyOrWhiteSpace())
                    {
                        catalog.AddParameter(FormParams.Representative.Middlename,
                            connection.Company.RepresentedBy.MiddleName);
                    }

                    string snils = string.Empty;
                    if (connection.Company.RepresentedBy.TaxpayerType != TaxpayerTypeEnum.Company)
                    {
                        if (connection.Company.RepresentedBy.CeoCertificate != null)
                        {
                            snils = Helper.GetSubjectComponentBouncyCastle(
                                connection.Company.RepresentedBy.CeoCertificate,
                                Oids.SNILS.Id);
                        }
                        if (!string.IsNullOrEmpty(snils))
                        {
                            catalog.AddParameter(FormParams.Representative.SNILS,
                                ((Snils) VerifiableSnils.Parse(snils)).ToString(true, true));
                        }
                    }
                }
                else
                {
                    catalog.AddParameter(FormParams.Representative.Name,
                        connection.Company.RepresentedBy.CompanyFullName.ToUpper());
                    if (!string.IsNullOrEmpty(connection.Company.RepresentedBy.CompanyShortName))
                    {
                        catalog.AddParameter(FormParams.Representative.ShortName,
                            connection.Company.RepresentedBy.CompanyShortName);
                    }

                    if (viewMode != ViewMode.UserEditable)
                    {
                        var kppArg = new RequestKppEventArg(connection.Company.RepresentedBy);
                        _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppArg);

                        string kpp = kppArg.Kpp;
                        if (!string.IsNullOrEmpty(kpp))
                        {
                            catalog.AddParameter(FormParams.Representative.KPP, kpp);
                        }
                    }

                    if (connection.Company.RepresentedBy.RealAddress.IsNotNull())
                    {
                        catalog.AddParameter(FormParams.Representative.RealAddress,
                            connection.Company.RepresentedBy.RealAddress);
                    }
                }

                if (connection.Company.RepresentedBy.Codes.IsNotNull())
                {
                    catalog.AddIfNotEmpty(FormParams.Representative.RegNumPfr,
                        connection.Company.RepresentedBy.Codes.PfrRegNumber);
                }

                catalog.AddParameter(FormParams.Representative.INN, connection.Company.RepresentedBy.InnString);

                if (!string.IsNullOrEmpty(connection.Company.RepresentedBy.PhoneNumber))
                {
                    catalog.AddParameter(FormParams.Representative.PhoneNumber,
                        connection.Company.RepresentedBy.PhoneNumber);
                }

                if (!string.IsNullOrEmpty(connection.Company.RepresentedBy.Email))
                {
                    catalog.AddParameter(FormParams.Representative.Email, connection.Company.RepresentedBy.Email);
                }

                if (connection.Company.RepresentedBy.Address.IsNotNull())
                {
                    catalog.AddParameter(FormParams.Representative.Address,
                        connection.Company.RepresentedBy.Address);
                }
            }
        }

        private void AddCompanyData(IConnection connection, IParamsCatalog<object> catalog, ViewMode viewMode)
        {
            if (connection.Company.CeoCertificate != null)
            {
                var fio = new FioEntity(Helper.GetFioFromNameComponent(connection.Company.CeoCertificate.Subject));
                catalog.AddParameter(FormParams.Shared.FamilyName, fio.Фамилия?.ToUpper())
                    .AddParameter(FormParams.Shared.FirstName, fio.Имя?.ToUpper())
                    .AddParameter(FormParams.Shared.MiddleName, fio.Отчество?.ToUpper());
            }

            string position = connection.Company.CeoPosition;
            if (string.IsNullOrEmpty(position) && connection.Company.CeoCertificate != null)
            {
                connection.Company.CeoCertificate.TryGetPositionFromSubject(out position);
            }
            catalog.AddParameter(FormParams.Shared.KEDJanjaFIO, position);

            if (!connection.Company.FirstName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.FirstNameFL, connection.Company.FirstName.ToUpper());
            }

            if (!connection.Company.LastName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.FamilyNameFL, connection.Company.LastName.ToUpper());
            }

            if (!connection.Company.MiddleName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.MiddleNameFL, connection.Company.MiddleName.ToUpper());
            }

            string snils = string.Empty;
            if (connection.Company.TaxpayerType != TaxpayerTypeEnum.Company)
            {
                if (connection.Company.RepresentativeMode != RepresentativeModeEnum.Procuracy)
                {
                    if (connection.Company.CeoCertificate != null)
                    {
                        snils = Helper.GetSubjectComponentBouncyCastle(connection.Company.CeoCertificate, Oids.SNILS.Id);
                    }

                    if (!string.IsNullOrEmpty(snils))
                    {
                        snils = ((Snils) VerifiableSnils.Parse(snils)).ToString(true, true);
                    }
                }
                else
                {
                    snils = connection.Company.Snils;
                }

                if (!string.IsNullOrEmpty(snils))
                {
                    catalog.AddParameter(FormParams.Shared.SNILS, snils);
                }
            }

            catalog.AddParameter(FormParams.Shared.INN, connection.Company.InnString)
                .AddParameter(FormParams.Shared.Subject, GetTaxpayerType(connection.Company.TaxpayerType))
                .AddParameter(FormParams.PFR.OrgINN, connection.Company.InnString);

            if (connection.Company.Codes.IsNotNull())
            {
                catalog.AddIfNotEmpty(FormParams.OrgCodes.OGRN, connection.Company.OgrnString)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKTMO, connection.Company.Codes.OKTMO)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKVED, connection.Company.Codes.OKVED)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKOPF, connection.Company.Codes.OKOPF5)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKFS, connection.Company.Codes.OKFS)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKOGU, connection.Company.Codes.OKOGU)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKDP, connection.Company.Codes.OKDP)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKATO, connection.Company.Codes.OKATO);
            }

            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IP ||
                connection.Company.TaxpayerType == TaxpayerTypeEnum.Physical)
            {
                string fio = $"{connection.Company.LastName} {connection.Company.FirstName} {connection.Company.MiddleName}";
                catalog.AddParameter(FormParams.Shared.Name, fio.ToUpper());
            }
            else
            {
                catalog.AddParameter(FormParams.Shared.Name, connection.Company.CompanyFullName.ToUpper());
            }
            catalog.AddParameter(FormParams.Shared.ShortName, connection.Company.CompanyShortName);

            if (viewMode != ViewMode.UserEditable && connection.Company.IsNotNull())
            {
                var kppArg = new RequestKppEventArg(connection.Company);
                _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppArg);

                string kpp = kppArg.Kpp;
                if (!string.IsNullOrEmpty(kpp))
                {
                    catalog.AddParameter(FormParams.Shared.KPP, kpp);
                }
            }

            string phone = connection.Company.With(c => c.PhoneNumber);
            if (phone.IsNullEmpty().Not())
            {
                catalog.AddParameter(FormParams.Shared.Phone, phone);
            }

            if (!string.IsNullOrEmpty(connection.Company.Email))
            {
                catalog.AddParameter(FormParams.Shared.Email, connection.Company.Email);
            }

            catalog.AddParameter(FormParams.Shared.Post, connection.Company.CeoPosition);

            if (connection.Company.CeoName.IsNotNullEmptyOrWhiteSpace())
            {
                var ceo = new FioEntity(connection.Company.CeoName);
                catalog.AddParameter(FormParams.Shared.Direktor, ceo.Имя);
                catalog.AddParameter(FormParams.Shared.LastDirektor, ceo.Фамилия);
                catalog.AddParameter(FormParams.Shared.MiddleDirektor, ceo.Отчество);
            }

            if (connection.Company.Address.IsNotNull())
            {
                catalog.AddParameter(FormParams.Shared.LegalAddress, connection.Company.Address);
            }

            if (connection.Company.RealAddress.IsNotNull())
            {
                catalog.AddParameter(FormParams.Shared.RealAddress, connection.Company.RealAddress);
            }
        }

        private void AddEnvironmentParams(IParamsCatalog<object> catalog)
        {
            if (_environment.Contains(ModuleEnvironmentParams.WorkingDocumentPeriod))
            {
                var docPeriod =
                    (IPfrReportingPeriod) _environment.GetParameter(ModuleEnvironmentParams.WorkingDocumentPeriod);

                catalog.AddParameter(FormParams.PFR.DocPeriodType, docPeriod.PeriodType.GetHashCode().ToString());
            }

            if (_environment.Contains(ModuleEnvironmentParams.CustomWorkingDocumentPeriod))
            {
                var customPeriod =
                    (CustomPeriod) _environment.GetParameter(ModuleEnvironmentParams.CustomWorkingDocumentPeriod);

                catalog.AddParameter(FormParams.PFR.DocPeriodType, Convert.ToString(customPeriod.Code));
            }

            if (_environment.Contains(ModuleEnvironmentParams.WorkingDocumentYear))
            {
                int? year = (int?) _environment.GetParameter(ModuleEnvironmentParams.WorkingDocumentYear);
                if (year != null)
                {
                    catalog.AddParameter(FormParams.PFR.DocPeriodYear, year.Value.ToString());
                }
            }
        }

        private void AddSpecificParamsByDocType(PFRDocumentType documentType, IParamsCatalog<object> catalog)
        {
            switch (documentType)
            {
                case PFRDocumentType.NotificationONPV:
                case PFRDocumentType.ISXDO:
                case PFRDocumentType.EmptyMonthForSZV_M:
                case PFRDocumentType.XmlForReportSZV_M:
                case PFRDocumentType.NotificationOfUpdatablePackage:
                case PFRDocumentType.EmptyMonthForDSV_3:
                case PFRDocumentType.XmlForReportDSV_3:
                    catalog.AddParameter(FormParams.PFR.StampType, PfrDocumentEnviroment.Test.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.ONPVAddressType, PfrRegistrationAddressType.Registration.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.DocPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;

                case PFRDocumentType.ResultsProcessingReportSZV_M:
                case PFRDocumentType.ResultsProcessingReportSZV_K:
                case PFRDocumentType.ResultsProcessingReportDSV_3:
                case PFRDocumentType.ResultsProcessingReportSDV_P:
                    catalog.AddParameter(FormParams.PFR.StampType, PfrDocumentEnviroment.Prod.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.ONPVAddressType, PfrRegistrationAddressType.Registration.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.DocPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;

                case PFRDocumentType.ArchiveFromPFR:
                    catalog.AddParameter(FormParams.PFR.StampType, PfrDocumentEnviroment.Test.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.DocPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;

                case PFRDocumentType.PersonRequestToZENDATRA:
                    catalog.AddParameter(FormParams.PFR.DocPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;
            }
        }

        private string GetTaxpayerType(TaxpayerTypeEnum type)
        {
            switch (type)
            {
                case TaxpayerTypeEnum.Company:
                    return "legal";

                case TaxpayerTypeEnum.Physical:
                case TaxpayerTypeEnum.IP:
                    return "individual";

                default:
                    return null;
            }
        }
    }
}
