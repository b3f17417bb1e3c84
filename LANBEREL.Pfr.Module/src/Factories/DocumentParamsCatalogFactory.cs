/*
 * Fills a key/value parameter catalog that PFR document forms read. The values come from the
 * connection's company, its optional representative, module-wide reporting period settings, the
 * document type and, in some overloads, a transaction and a set of signatures. Every public
 * CreateCatalog overload goes through GetParams, which adds fixed program and department values
 * and then calls the company, representative, environment and document-type helpers in that order.
 * After that it sets the pack numbers according to the view mode. The transaction overloads add
 * sender and recipient after that base set, and the signature overloads add certificate details
 * last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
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
        /// <summary>
        /// Module-wide parameter store. AddEnvironmentParams reads the working reporting period,
        /// the custom period and the year from it whenever a catalog is built.
        /// </summary>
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

        /// <summary>
        /// When catalog is null a new ParamsCatalog is created. Otherwise the caller's catalog is
        /// filled in place and the same instance is returned, so values already in it stay
        /// alongside the new ones.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode);

            return result;
        }

        /// <summary>
        /// Same as the basic overload, but AddSignInfo runs after GetParams, so the signature list
        /// is added once all document parameters are in place.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog, IEnumerable<ISignature> signs)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode);
            AddSignInfo(document, signs, result);

            return result;
        }

        /// <summary>
        /// Runs the transaction variant of GetParams, which adds sender and recipient, and then
        /// adds signature details for the given signs.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog, IEnumerable<ISignature> signs, ITransaction transaction)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode, transaction);
            AddSignInfo(document, signs, result);

            return result;
        }

        /// <summary>
        /// Transaction variant without signatures. Sender and recipient are added after the full
        /// base parameter set.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode,
            IParamsCatalog<object> catalog, ITransaction transaction)
        {
            IParamsCatalog<object> result = catalog ?? new ParamsCatalog<object>();

            GetParams(document, connection, result, viewMode, transaction);

            return result;
        }

        /// <summary>
        /// Builds one SignInfo per signature for which a certificate can be found. Signatures that
        /// yield no certificate are left out without notice. The signInfos parameter is added only
        /// when at least one entry was built, so an empty or unmatched signature list adds nothing.
        /// </summary>
        private void AddSignInfo(IDocument doc, IEnumerable<ISignature> signs, IParamsCatalog<object> catalog)
        {
            ICollection<SignInfo> signsInfo = new List<SignInfo>();
            foreach (ISignature sign in signs)
            {
                X509Certificate2 cert = null;

                // VerifySign may fill cert through the ref argument. An exception here is logged
                // at low priority and not rethrown, so one bad signature does not stop the rest of
                // the loop.
                try
                {
                    _verifySignService.VerifySign(doc.Content, sign.Content, ref cert);
                }
                catch (Exception e)
                {
                    _logger.Log(string.Format("Ошибка проверки подписи {0}: {1}", sign.Identifier, e.Message),
                        Category.Exception, Priority.Low);
                }

                // Fallback when verification gave no certificate: the stored thumbprint is looked
                // up through the crypto service's certificate locator. A null or empty thumbprint
                // skips the lookup.
                if (cert == null && !string.IsNullOrEmpty(sign.CertThumbprint))
                {
                    cert = _cryptoService.CertLocator.FindCert(sign.CertThumbprint);
                }

                if (cert != null)
                {
                    // The validity dates come back from X509Certificate2 as strings in the current
                    // culture and local time, and DateTime.Parse reads them back with that same
                    // culture.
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
                catalog.AddParameter(FormParams.Sign.signInfos, signsInfo);
            }
        }

        /// <summary>
        /// Adds the values shared by all document types, then company, representative, environment
        /// and document-type parameters, and finally the pack number fields that depend on
        /// viewMode. Later steps read what earlier ones added, for example pfrPackNumber.
        /// </summary>
        private void GetParams(IDocument document, IConnection connection, IParamsCatalog<object> catalog, ViewMode viewMode)
        {
            string app = "Фельдъегерь";
            string ver = _varResources.ProductVersion;
            // The product version is cut to at most 10 characters. For example "1.2.3.4567890",
            // which has 13, becomes "1.2.3.4567", and a shorter version is kept as is. That value
            // goes into both programVersion and programNameAndVersion.
            ver = ver.Length > 10 ? ver.Substring(0, 10) : ver;

            // The program name is stored upper-cased on its own, but joined in its original case
            // with the version. ComputerName gets a new Guid on each call. Both department code
            // and department number take the main PFR department's code.
            catalog.AddParameter(FormParams.PFR.pfrRegNumber, connection.RegistrationNumber)
                .AddParameter(FormParams.PFR.REESeqNumber, "000000")
                .AddParameter(FormParams.PFR.BirCode, "0")
                .AddParameter(FormParams.PFR.programName, app.ToUpper())
                .AddParameter(FormParams.PFR.programVersion, ver)
                .AddParameter(FormParams.PFR.programNameAndVersion, $"{app}{ver}")
                .AddParameter(FormParams.PFR.pfrDataSource, PfrDocumentDataSource.Web.GetStringValueFrom())
                .AddParameter(FormParams.PFR.pfrDepartmentCode, connection.MainPfrDepartment.PFRCode)
                .AddParameter(FormParams.PFR.pfrPackDate, DateTime.Now)
                .AddParameter(FormParams.Other.ComputerName, Guid.NewGuid())
                .AddParameter(FormParams.Shared.moduleTypeName, ModuleType.UchetKonvert.ToDescription().ToLower())
                .AddParameter(FormParams.PFR.pfrDepartmentNumber, connection.MainPfrDepartment.PFRCode)
                .AddParameter(FormParams.PFR.pfrDepartmentEmail, connection.Email)
                .AddParameter(FormParams.PFR.pfrDepartmentEmail, connection.MainPfrDepartment.Email);

            // The company data comes first. AddRepresentativeInfoForProcuration and
            // AddEnvironmentParams write only their own keys, apart from reportingQuarter, which
            // AddEnvironmentParams can set twice.
            AddCompanyData(connection, catalog, viewMode);
            AddRepresentativeInfoForProcuration(connection, catalog, viewMode);
            AddEnvironmentParams(catalog);
            AddSpecificParamsByDocType(document.DocumentType, catalog);

            // Operator and Auditor views take the pack number from the connection, and a null
            // PackNumber becomes "1". User views take it from the document's file name. Any other
            // view mode sets no pack number here.
            switch (viewMode)
            {
                case ViewMode.Operator:
                case ViewMode.Auditor:
                    catalog.AddParameter(FormParams.PFR.pfrPackNumber, (connection.PackNumber ?? 1).ToString());
                    break;

                case ViewMode.UserEditable:
                case ViewMode.UserReadOnly:
                    // PFRFileName parses the document file name. When it yields a department pack
                    // number, the leading zeros are trimmed: "0042" becomes "42", and "000"
                    // becomes an empty string.
                    var fileName = new PFRFileName(document?.FileName.EmptyIfNull());
                    if (fileName.PackDepartmentNumber != null)
                    {
                        catalog.AddParameter(FormParams.PFR.pfrPackNumber, fileName.PackDepartmentNumber.TrimStart('0'));
                    }

                    break;
            }

            // Every mode except UserEditable gets pfrUnitPackNumber as a Func rather than a value.
            // The pack number is captured now as a snapshot, but each call of the Func first
            // re-reads pfrPackNumber from the catalog. A value set later wins, and the snapshot is
            // used only when the catalog then returns null.
            if (viewMode != ViewMode.UserEditable)
            {
                object packNumber = catalog.GetParameter(FormParams.PFR.pfrPackNumber);
                catalog.AddParameter(FormParams.PFR.pfrUnitPackNumber,
                    new Func<object>(() => catalog.GetParameter(FormParams.PFR.pfrPackNumber) ?? packNumber));
            }
        }

        /// <summary>
        /// Runs the full base parameter set first, then adds the transaction's registration numbers
        /// as sender and recipient. transaction must not be null.
        /// </summary>
        private void GetParams(IDocument document, IConnection connection, IParamsCatalog<object> catalog,
            ViewMode viewMode, ITransaction transaction)
        {
            GetParams(document, connection, catalog, viewMode);

            catalog.AddParameter(FormParams.PFR.sender, transaction.FromRegNumber)
                .AddParameter(FormParams.PFR.recipient, transaction.ToRegNumber);
        }

        /// <summary>
        /// Adds the representative's details only when the company has a RepresentedBy entry.
        /// Otherwise nothing is added. Individual entrepreneurs, with or without workers, get split
        /// name fields and a SNILS. All other taxpayer types get company names, a KPP and an actual
        /// address. Both kinds then get PFR registration number, INN, phone, email and address.
        /// </summary>
        private void AddRepresentativeInfoForProcuration(IConnection connection, IParamsCatalog<object> catalog,
            ViewMode viewMode)
        {
            if (connection.Company.RepresentedBy != null)
            {
                if (connection.Company.RepresentedBy.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers ||
                    connection.Company.RepresentedBy.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
                {
                    // Each name part is added only when it has visible text, so blank parts leave
                    // their keys out of the catalog. They are not upper-cased, unlike the
                    // company's own names.
                    if (!connection.Company.RepresentedBy.FirstName.IsNullEmptyOrWhiteSpace())
                    {
                        catalog.AddParameter(FormParams.Representative.representativeIpFirstname,
                            connection.Company.RepresentedBy.FirstName);
                    }

                    if (!connection.Company.RepresentedBy.LastName.IsNullEmptyOrWhiteSpace())
                    {
                        catalog.AddParameter(FormParams.Representative.representativeIpLastname,
                            connection.Company.RepresentedBy.LastName);
                    }

                    if (!connection.Company.RepresentedBy.MiddleName.IsNullEmptyOrWhiteSpace())
                    {
                        catalog.AddParameter(FormParams.Representative.representativeIpMiddlename,
                            connection.Company.RepresentedBy.MiddleName);
                    }

                    string snils = string.Empty;
                    if (connection.Company.RepresentedBy.TaxpayerType != TaxpayerTypeEnum.Organization)
                    {
                        // The SNILS is read from the representative CEO certificate's subject by
                        // its OID. VerifiableSnils then re-formats it with ToString(true, true).
                        // With no certificate, or an empty component, no SNILS parameter is added.
                        if (connection.Company.RepresentedBy.CeoCertificate != null)
                        {
                            snils = Helper.GetSubjectComponentBouncyCastle(
                                connection.Company.RepresentedBy.CeoCertificate,
                                Oids.SNILS.Id);
                        }
                        if (!string.IsNullOrEmpty(snils))
                        {
                            catalog.AddParameter(FormParams.Representative.representativeSnils,
                                VerifiableSnils.Parse(snils).ToString(true, true));
                        }
                    }
                }
                else
                {
                    // CompanyFullName is upper-cased without a null check, so a representative
                    // organization is expected to have a full name.
                    catalog.AddParameter(FormParams.Representative.representativename,
                        connection.Company.RepresentedBy.CompanyFullName.ToUpper());
                    if (!string.IsNullOrEmpty(connection.Company.RepresentedBy.CompanyShortName))
                    {
                        catalog.AddParameter(FormParams.Representative.representativeShortName,
                            connection.Company.RepresentedBy.CompanyShortName);
                    }

                    // The KPP is not read from the entity. A RequestKppEvent is published, and Kpp
                    // is read from the argument right after Publish returns. It is added only if a
                    // subscriber has filled it by then. UserEditable views skip this request.
                    if (viewMode != ViewMode.UserEditable)
                    {
                        var kppArg = new RequestKppEventArg(connection.Company.RepresentedBy);
                        _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppArg);

                        string kpp = kppArg.Kpp;
                        if (!string.IsNullOrEmpty(kpp))
                        {
                            catalog.AddParameter(FormParams.Representative.representativekpp, kpp);
                        }
                    }

                    if (connection.Company.RepresentedBy.RealAddress.IsNotNull())
                    {
                        catalog.AddParameter(FormParams.Representative.representativeFactAddress,
                            connection.Company.RepresentedBy.RealAddress);
                    }
                }

                // AddIfNotEmpty adds the PFR registration number only when it has content, and
                // only when the Codes object exists.
                if (connection.Company.RepresentedBy.Codes.IsNotNull())
                {
                    catalog.AddIfNotEmpty(FormParams.Representative.representativePfrRegNumber,
                        connection.Company.RepresentedBy.Codes.PfrRegNumber);
                }

                // The INN is added unconditionally for either kind of representative, even when it
                // is empty.
                catalog.AddParameter(FormParams.Representative.representativeinn, connection.Company.RepresentedBy.InnString);

                if (!string.IsNullOrEmpty(connection.Company.RepresentedBy.PhoneNumber))
                {
                    catalog.AddParameter(FormParams.Representative.representativePhoneNumber,
                        connection.Company.RepresentedBy.PhoneNumber);
                }

                if (!string.IsNullOrEmpty(connection.Company.RepresentedBy.Email))
                {
                    catalog.AddParameter(FormParams.Representative.representativeEmail, connection.Company.RepresentedBy.Email);
                }

                if (connection.Company.RepresentedBy.Address.IsNotNull())
                {
                    catalog.AddParameter(FormParams.Representative.representativeAddress,
                        connection.Company.RepresentedBy.Address);
                }
            }
        }

        /// <summary>
        /// Adds the company's own data: the signer's name and post from the CEO certificate, the
        /// individual's names, the SNILS, INN and legal type, the organization codes, full and
        /// short names, the KPP, contacts, the CEO's name and the addresses. Company must not be
        /// null, because it is read before any null check.
        /// </summary>
        private void AddCompanyData(IConnection connection, IParamsCatalog<object> catalog, ViewMode viewMode)
        {
            // The signer's surname, first name and patronymic are parsed from the CEO
            // certificate's subject name and upper-cased. Parts that are missing become null
            // values, not absent keys.
            if (connection.Company.CeoCertificate != null)
            {
                var fio = new FioEntity(Helper.GetFioFromNameComponent(connection.Company.CeoCertificate.Subject));
                catalog.AddParameter(FormParams.Shared.signerLastName, fio.Фамилия?.ToUpper())
                    .AddParameter(FormParams.Shared.signerFirstName, fio.Имя?.ToUpper())
                    .AddParameter(FormParams.Shared.signerPatronymic, fio.Отчество?.ToUpper());
            }

            // The stored CeoPosition takes priority. Only when it is empty is the position parsed
            // from the certificate subject. signerPost is added even when both sources give
            // nothing.
            string position = connection.Company.CeoPosition;
            if (string.IsNullOrEmpty(position) && connection.Company.CeoCertificate != null)
            {
                connection.Company.CeoCertificate.TryGetPositionFromSubject(out position);
            }
            catalog.AddParameter(FormParams.Shared.signerPost, position);

            if (!connection.Company.FirstName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.individualFirstName, connection.Company.FirstName.ToUpper());
            }

            if (!connection.Company.LastName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.individualLastName, connection.Company.LastName.ToUpper());
            }

            if (!connection.Company.MiddleName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.individualPatronymic, connection.Company.MiddleName.ToUpper());
            }

            // Only non-organization taxpayers get a SNILS. In Procuracy mode the stored Snils is
            // used as it is. In every other mode it is read from the CEO certificate and
            // normalized through VerifiableSnils. Either way, an empty result adds no key.
            string snils = string.Empty;
            if (connection.Company.TaxpayerType != TaxpayerTypeEnum.Organization)
            {
                if (connection.Company.RepresentativeMode != RepresentativeModeEnum.Procuracy)
                {
                    if (connection.Company.CeoCertificate != null)
                    {
                        snils = Helper.GetSubjectComponentBouncyCastle(connection.Company.CeoCertificate, Oids.SNILS.Id);
                    }

                    if (!string.IsNullOrEmpty(snils))
                    {
                        snils = VerifiableSnils.Parse(snils).ToString(true, true);
                    }
                }
                else
                {
                    snils = connection.Company.Snils;
                }

                if (!string.IsNullOrEmpty(snils))
                {
                    catalog.AddParameter(FormParams.Shared.snils, snils);
                }
            }

            // The same INN string is stored under two keys, the shared abonent key and the
            // PFR-specific one. GetTaxpayerType maps the taxpayer type to "legal", "individual" or
            // null.
            catalog.AddParameter(FormParams.Shared.abonentinn, connection.Company.InnString)
                .AddParameter(FormParams.Shared.abonentlawtype, GetTaxpayerType(connection.Company.TaxpayerType))
                .AddParameter(FormParams.PFR.pfrAbonentInn, connection.Company.InnString);

            // The code block depends on Codes not being null, though OGRN comes from the company
            // itself. Each code is added only when non-empty, so codes that are missing just leave
            // their keys out.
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

            // For individual entrepreneurs the full name is built as last, first and middle name,
            // then upper-cased. A missing part leaves its space behind: "A", "B" and a null middle
            // name give "A B " with a trailing space.
            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers ||
                connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
            {
                string fio = $"{connection.Company.LastName} {connection.Company.FirstName} {connection.Company.MiddleName}";
                catalog.AddParameter(FormParams.Shared.abonentfullname, fio.ToUpper());
            }
            else
            {
                catalog.AddParameter(FormParams.Shared.abonentfullname, connection.Company.CompanyFullName.ToUpper());
            }
            catalog.AddParameter(FormParams.Shared.abonentShortName, connection.Company.CompanyShortName);

            // The KPP is requested through the same event as for the representative. It is added
            // only when a subscriber fills it during Publish, and it is skipped in UserEditable
            // views.
            if (viewMode != ViewMode.UserEditable && connection.Company.IsNotNull())
            {
                var kppArg = new RequestKppEventArg(connection.Company);
                _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppArg);

                string kpp = kppArg.Kpp;
                if (!string.IsNullOrEmpty(kpp))
                {
                    catalog.AddParameter(FormParams.Shared.abonentkpp, kpp);
                }
            }

            // The phone number is added only when it is not null or empty. Email below follows the
            // same rule.
            string phone = connection.Company.With(c => c.PhoneNumber);
            if (phone.IsNullEmpty().Not())
            {
                catalog.AddParameter(FormParams.Shared.abonentPhoneNumber, phone);
            }

            if (!string.IsNullOrEmpty(connection.Company.Email))
            {
                catalog.AddParameter(FormParams.Shared.abonentEmail, connection.Company.Email);
            }

            // ceoPost uses the stored CeoPosition only, with no certificate fallback, unlike
            // signerPost above.
            catalog.AddParameter(FormParams.Shared.ceoPost, connection.Company.CeoPosition);

            // CeoName is split into first name, surname and patronymic by FioEntity. Unlike the
            // signer fields, these are not upper-cased.
            if (connection.Company.CeoName.IsNotNullEmptyOrWhiteSpace())
            {
                var ceo = new FioEntity(connection.Company.CeoName);
                catalog.AddParameter(FormParams.Shared.ceoFirstName, ceo.Имя);
                catalog.AddParameter(FormParams.Shared.ceoLastName, ceo.Фамилия);
                catalog.AddParameter(FormParams.Shared.ceoPatronymic, ceo.Отчество);
            }

            if (connection.Company.Address.IsNotNull())
            {
                catalog.AddParameter(FormParams.Shared.address, connection.Company.Address);
            }

            if (connection.Company.RealAddress.IsNotNull())
            {
                catalog.AddParameter(FormParams.Shared.factAddress, connection.Company.RealAddress);
            }
        }

        /// <summary>
        /// Copies reporting period and year from the module environment into the catalog. Each is
        /// added only when its key exists in the environment.
        /// </summary>
        private void AddEnvironmentParams(IParamsCatalog<object> catalog)
        {
            if (_environment.Contains(ModuleEnvironmentParams.WorkingDocumentPeriod))
            {
                // The standard period type becomes reportingQuarter through
                // GetHashCode().ToString() on the enum value.
                var docPeriod =
                    (IPfrReportingPeriod) _environment.GetParameter(ModuleEnvironmentParams.WorkingDocumentPeriod);

                catalog.AddParameter(FormParams.PFR.reportingQuarter, docPeriod.PeriodType.GetHashCode().ToString());
            }

            // A custom period also writes reportingQuarter, using its Code. It is added after the
            // standard period, so when both exist it is the later value under that key.
            if (_environment.Contains(ModuleEnvironmentParams.CustomWorkingDocumentPeriod))
            {
                var customPeriod =
                    (CustomPeriod) _environment.GetParameter(ModuleEnvironmentParams.CustomWorkingDocumentPeriod);

                catalog.AddParameter(FormParams.PFR.reportingQuarter, Convert.ToString(customPeriod.Code));
            }

            if (_environment.Contains(ModuleEnvironmentParams.WorkingDocumentYear))
            {
                // The year is stored as nullable int. A present key holding null adds no reporting
                // year.
                int? year = (int?) _environment.GetParameter(ModuleEnvironmentParams.WorkingDocumentYear);
                if (year != null)
                {
                    catalog.AddParameter(FormParams.PFR.pfrReportingYear, year.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Sets environment, address type and phase markers according to document type.
        /// Notifications and outgoing data types get the Test environment. The result-processing
        /// reports get Prod. The archive type gets no address type, and the request type gets only
        /// the phase. Any other document type adds none of these keys.
        /// </summary>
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
                    catalog.AddParameter(FormParams.PFR.pfrDocumentEnviroment, PfrDocumentEnviroment.Test.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.pfrRegistrationAddressType, PfrRegistrationAddressType.Registration.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.pfrDocumentPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;

                case PFRDocumentType.ResultsProcessingReportSZV_M:
                case PFRDocumentType.ResultsProcessingReportSZV_K:
                case PFRDocumentType.ResultsProcessingReportDSV_3:
                case PFRDocumentType.ResultsProcessingReportSDV_P:
                    catalog.AddParameter(FormParams.PFR.pfrDocumentEnviroment, PfrDocumentEnviroment.Prod.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.pfrRegistrationAddressType, PfrRegistrationAddressType.Registration.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.pfrDocumentPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;

                case PFRDocumentType.ArchiveFromPFR:
                    catalog.AddParameter(FormParams.PFR.pfrDocumentEnviroment, PfrDocumentEnviroment.Test.GetStringValueFrom())
                        .AddParameter(FormParams.PFR.pfrDocumentPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;

                case PFRDocumentType.PersonRequestToZENDATRA:
                    catalog.AddParameter(FormParams.PFR.pfrDocumentPhase, PfrDocumentPhase.Undefined.GetStringValueFrom());
                    break;
            }
        }

        /// <summary>
        /// Maps taxpayer type to the abonentlawtype string. Organization gives "legal", and both
        /// individual entrepreneur kinds give "individual". Any other value returns null, and that
        /// null is still added as the parameter's value.
        /// </summary>
        private string GetTaxpayerType(TaxpayerTypeEnum type)
        {
            switch (type)
            {
                case TaxpayerTypeEnum.Organization:
                    return "legal";

                case TaxpayerTypeEnum.IndividualWithWorkers:
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                    return "individual";

                default:
                    return null;
            }
        }
    }
}
