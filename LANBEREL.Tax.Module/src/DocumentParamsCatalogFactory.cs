/*
 * Builds parameter catalogs for tax forms from the connection's company, certificates, routes,
 * settings and module environment, and from the content of the document, attachment or included
 * document. Each public method starts a new empty ParamsCatalog and runs a fixed sequence of
 * private Add helpers on it. Some helpers read what earlier ones added, so their order matters.
 * Values that need document bytes are stored as deferred lambdas that go through SearchParam. The
 * form type comes from a given IFormInfo or from detection, and signer details come from
 * certificates returned by signature verification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.DictionaryRepository;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Streams;
using TORDALOR.Crypto;
using TORDALOR.Crypto.FZ63;
using System.DirectoryServices.AccountManagement;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Resources;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// Holds no per-build state beyond the injected services, which only the constructor assigns.
    /// One instance can therefore build any number of catalogs.
    /// </summary>
    internal class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
    {
        /// <summary>
        /// Reads named tax values out of content streams; used by SearchParam and when copying
        /// period and year from a main document.
        /// </summary>
        private ISearchParamEngineService _searchParams;
        /// <summary>
        /// Detects a form from raw content or looks one up by view url, giving the tax type and
        /// subtype.
        /// </summary>
        private IFormSchemasFacade _formSchemasFacade;
        /// <summary>
        /// Source of the working period and year, used only where the catalog has none yet.
        /// </summary>
        private ITaxModuleEnvironment _environment;
        private IVariableResources _varResources;
        private readonly ICryptoService _cryptoService;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Supplies the mode flags read by name here (CE rep mode, server thumbprint, taxpayer info
        /// display) and the VGTRKKOPMark switch.
        /// </summary>
        private readonly ITaxSettingsService _settings;
        /// <summary>
        /// Provides the SONO.xml dictionary that turns a route tax code into its label.
        /// </summary>
        private ISerializableDictionaryService _dictionaryService;
        private readonly IProcurationService _procurationService;
        /// <summary>
        /// Detects the form for documents that carry a Knd; content detection is used when Knd is
        /// empty.
        /// </summary>
        private readonly IDocumentInfoFactory _docInfoFactory;
        /// <summary>
        /// Carries the OKPO request to whichever subscriber can answer it.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Stores the services without checking them, so a null dependency fails only when a helper
        /// first uses it.
        /// </summary>
        public DocumentParamsCatalogFactory(
            ISearchParamEngineService searchParams,
            IFormSchemasFacade formSchemasFacade,
            ITaxModuleEnvironment moduleEnvironment,
            ICryptoService cryptoService,
            ILoggerFacade logger,
            ITaxSettingsService settings,
            IVariableResources varResources,
            ISerializableDictionaryService dictionaryService,
            IProcurationService procurationService,
            IDocumentInfoFactory docInfoFactory,
            IEventAggregator eventAggregator)
        {
            _dictionaryService = dictionaryService;
            _searchParams = searchParams;
            _formSchemasFacade = formSchemasFacade;
            _environment = moduleEnvironment;
            _cryptoService = cryptoService;
            _logger = logger;
            _settings = settings;
            _varResources = varResources;
            _procurationService = procurationService;
            _docInfoFactory = docInfoFactory;
            _eventAggregator = eventAggregator;
        }
        /// <summary>
        /// Common and document parameters only, with no signature step. actualData is not invoked
        /// here; it is captured by the deferred content parameters.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, Func<byte[]> actualData)
        {
            var catalog = new ParamsCatalog<object>();
            AddCommonInfo(connection, document, catalog);
            AddDocumentParams(document, actualData, catalog);
            
            return catalog;
        }

        /// <summary>
        /// Adds certificate details of the signatures after the common and document parameters.
        /// Signatures that yield no certificate are only logged and left out.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, IEnumerable<ISignature> signs, Func<byte[]> actualData)
        {
            var catalog = new ParamsCatalog<object>();
            AddCommonInfo(connection, document, catalog);
            AddDocumentParams(document, actualData, catalog);
            AddSignInfo(document, signs, catalog);
            return catalog;
        }

        /// <summary>
        /// Takes the form type only from includedDocInfo, with no detection. When mainDocument is
        /// given, its public key hash is added as a deferred value, and the reporting parameters
        /// are then read from its content.
        /// </summary>
        public IParamsCatalog<object> CreateCatalogForIncludedDocument(IConnection connection, IDocument document, Func<byte[]> actualData, IFormInfo includedDocInfo, IDocument mainDocument = null)
        {
            var catalog = new ParamsCatalog<object>();
            AddCommonInfo(connection, document, catalog);
            AddIncludedDocumentParams(document, actualData, catalog, includedDocInfo, mainDocument);

            if (mainDocument != null)
            {
                ExtendIncludeCatalogFromMainDoc(catalog, mainDocument);
            }

            return catalog;
        }

        /// <summary>
        /// Builds without a document. Representative data comes from the company's RepresentedBy,
        /// and route data from the given route or the main route. Unlike AddCommonInfo, it adds no
        /// document period or year, SNILS, short name, SKEO signer or SOED id. Reporting period and
        /// year therefore come only from the environment.
        /// </summary>
        public IParamsCatalog<object> CreateCatalogForProcuration(IConnection connection, ITaxRoute route)
        {
            IParamsCatalog<object> catalog = new ParamsCatalog<object>();
            AddRepresentativeInfoForProcuration(connection, catalog);
            AddRepresenterAddress(connection, catalog);
            AddCommonParams(catalog);
            AddAbonentLawInfo(connection, catalog);
            AddEnvironmentParams(catalog);
            AddAbonentSignerFio(connection, catalog);
            AddAbonentSignerPost(connection, catalog);
            AddCeoInfo(connection, catalog);
            AddAccountantSignerFio(connection, catalog);
            AddIndividualFIO(connection, catalog);
            AddOrgCodes(connection, catalog);
            AddAddress(connection, catalog);
            AddFullName(connection, catalog);
            AddPhoneNumber(connection, catalog);
            AddEmail(connection, catalog);
            AddVGTRKParams(catalog);
            AddRouteInfoForProcuration(catalog, connection, route);
            return catalog;
        }

        /// <summary>
        /// Company, route and representative data come from the main document, while the title,
        /// content values and form type come from the attachment. This path adds no document period
        /// or year, short name or SKEO signer.
        /// </summary>
        public IParamsCatalog<object> CreateCatalogForAttachment(IConnection connection, IDocument mainDocument, IAttachment attachment, Func<byte[]> actualData)
        {
            var catalog = new ParamsCatalog<object>();
            AddCommonInfo(connection, mainDocument, attachment, catalog);
            AddDocumentParams(attachment, actualData, catalog);

            return catalog;
        }

        /// <summary>
        /// Same as the overload above, but with a known formInfo, so neither the view url lookup
        /// nor content detection runs.
        /// </summary>
        public IParamsCatalog<object> CreateCatalogForAttachment(IConnection connection, IDocument mainDocument, IAttachment attachment, Func<byte[]> actualData, IFormInfo formInfo)
        {
            var catalog = new ParamsCatalog<object>();
            AddCommonInfo(connection, mainDocument, attachment, catalog);
            AddDocumentParams(attachment, actualData, catalog, formInfo);

            return catalog;
        }

        /// <summary>
        /// Verifies each signature against the document content; VerifySign hands the signer
        /// certificate back through the ref argument. An exception is logged at low priority and
        /// the loop moves on, so one bad signature does not stop the others.
        /// </summary>
        private void AddSignInfo(IDocument doc, IEnumerable<ISignature> signs, IParamsCatalog<object> catalog)
        {
            ICollection<SignInfo> signInfos = new List<SignInfo>();
            foreach (var sign in signs)
            {
                // Declared inside the loop, so every signature starts without a certificate and
                // cannot pick up one from an earlier iteration.
                X509Certificate2 cert = null;
                try
                {
                    _cryptoService.VerifySign(doc.Content, sign.Content, ref cert);
                }
                catch (Exception ex)
                {
                    _logger.Log(string.Format("Ошибка проверки подписи {0}: {1}", sign.Identifier, ex.FullMessage()), Category.Exception, Priority.Low);
                }
                // Only a returned certificate is recorded. A signature that produced none, whether
                // or not its check threw, adds no entry.
                if (cert != null)
                {
                    // The certificate's date strings are parsed back into DateTime values with the
                    // current culture, giving the validity range of the certificate.
                    var expirationDate = DateTime.Parse(cert.GetExpirationDateString());
                    var effectiveDate = DateTime.Parse(cert.GetEffectiveDateString());

                    signInfos.Add
                    (
                        new SignInfo()
                        {
                            CertificateDateEnd = expirationDate,
                            CertificateDateStart = effectiveDate,
                            CertificateIssuer = cert.Issuer,
                            CertificateOwner = cert.Subject,
                            CertificateSerialNumber = cert.SerialNumber
                        }
                    );
                }
            }

            // An empty list is not stored, so forms see no signInfos key rather than an empty
            // collection.
            if (signInfos.Any())
            {
                catalog.AddParameter(FormParams.Sign.signInfos, signInfos);
            }
        }

        /// <summary>
        /// The document's period and year go in before AddEnvironmentParams, which fills those keys
        /// only when they are absent, so document values take precedence over the environment's
        /// working period and year.
        /// </summary>
        private void AddCommonInfo(IConnection connection, IDocument document, IParamsCatalog<object> catalog)
        {
            AddCommonParams(catalog);
            AddPeriodAndYearFromDocument(catalog, document);
            AddAbonentLawInfo(connection, catalog);
            AddEnvironmentParams(catalog);
            AddAbonentSignerFio(connection, catalog);
            AddAbonentSignerPost(connection, catalog);
            AddCeoInfo(connection, catalog);
            AddAccountantSignerFio(connection, catalog);
            AddIndividualFIO(connection, catalog);
            AddTaxAndRouteInfo(document, catalog, connection);
            AddOrgCodes(connection, catalog);
            AddAddress(connection, catalog);
            AddFullName(connection, catalog);
            AddShortName(connection, catalog);
            AddRepresentativeInfo(document, connection, catalog);
            AddPhoneNumber(connection, catalog);
            AddEmail(connection, catalog);
            AddIdAbonentSOED(connection, catalog);
            AddSkeoInfo(catalog);
            AddVGTRKParams(catalog);
            AddSnils(connection, catalog);
        }

        /// <summary>
        /// Has no document period or year step, so AddEnvironmentParams supplies both whenever the
        /// environment holds them. Tax, route and representative data come from the main document.
        /// </summary>
        private void AddCommonInfo(IConnection connection, IDocument mainDocument, IAttachment attachment, IParamsCatalog<object> catalog)
        {
            AddCommonParams(catalog);
            AddAbonentLawInfo(connection, catalog);
            AddEnvironmentParams(catalog);
            AddAbonentSignerFio(connection, catalog);
            AddAbonentSignerPost(connection, catalog);
            AddCeoInfo(connection, catalog);
            AddAccountantSignerFio(connection, catalog);
            AddIndividualFIO(connection, catalog);
            AddTaxAndRouteInfo(mainDocument, catalog, connection);
            AddOrgCodes(connection, catalog);
            AddAddress(connection, catalog);
            AddFullName(connection, catalog);
            AddRepresentativeInfo(mainDocument, connection, catalog);
            AddPhoneNumber(connection, catalog);
            AddEmail(connection, catalog);
            AddIdAbonentSOED(connection, catalog);
            AddVGTRKParams(catalog);
            AddSnils(connection, catalog);
        }

        /// <summary>
        /// Runs only when inf:IsCERepMode is set. It finds the certificate by the configured server
        /// thumbprint and splits the subject name on single spaces. Exactly three parts become
        /// SkeoSignerFio. For example, "A B C" adds one entry, while "A B", or "A  B C" with a
        /// double space (four parts, one empty), adds nothing.
        /// </summary>
        private void AddSkeoInfo(IParamsCatalog<object> catalog)
        {
            if (_settings.GetSetting<bool>("inf:IsCERepMode"))
            {

                var serverThumbprint = _settings.GetSetting<string>("inf:SosServerThumbprint");
                X509Certificate2 visibleCert = LANBEREL.Utility.Crypto.Extensions.X509CertificateExtentions.FindAnyCertificate(serverThumbprint);
                if (visibleCert != null)
                {
                    string[] fio = Helper.GetFioFromNameComponent(visibleCert.Subject).Trim().Split(' ');

                    if (fio.Length == 3)
                    {
                        catalog.AddParameter(FormParams.Tax.SkeoSignerFio, new List<IBaseFioEntity> { new FioEntity(fio[0], fio[1], fio[2]) });
                    }
                }
            }
        }

        /// <summary>
        /// The version is added only when not empty. RandomNumber is a new Guid on each build, so
        /// two catalogs for the same document always differ there. moduleTypeName is the lowercased
        /// description of ModuleType.Tax.
        /// </summary>
        private void AddCommonParams(IParamsCatalog<object> catalog)
        {
            var version = _varResources.ProductVersion;

            catalog
                .AddIfNotEmpty(FormParams.Other.programversion, version)
                .AddParameter(FormParams.Other.RandomNumber, Guid.NewGuid())
                .AddParameter(FormParams.Shared.moduleTypeName, ModuleType.Tax.ToDescription().ToLower());
        }

        /// <summary>
        /// Returns without adding anything when the document has no Tax part. Otherwise it stores
        /// the period code and the year, converted to a string.
        /// </summary>
        private void AddPeriodAndYearFromDocument(IParamsCatalog<object> catalog, IDocument document)
        {
            if (!document.Tax.IsNotNull()) return;

            catalog.AddParameter(FormParams.Shared.reportingperiod, document.Tax.Order693PeriodCode);
            catalog.AddParameter(FormParams.Shared.reportingyear, document.Tax.Year.ToString());
        }

        /// <summary>
        /// Only individual entrepreneurs, with or without workers, can get a SNILS. Outside proxy
        /// mode it is read from the SNILS component of the CEO certificate subject. In proxy mode
        /// the company's stored value is used unchanged. Organizations, and any case that ends with
        /// an empty value, add no key.
        /// </summary>
        private void AddSnils(IConnection connection, IParamsCatalog<object> catalog)
        {
            var snils = string.Empty;

            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers || connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
            {
                if (connection.Company.RepresentativeMode != RepresentativeModeEnum.Proxy)
                {
                    if (connection.Company.CeoCertificate != null)
                    {
                        snils = Helper.GetSubjectComponentBouncyCastle(connection.Company.CeoCertificate, Oids.SNILS.Id);
                    }
                    if (!string.IsNullOrEmpty(snils))
                    {
                        // Only a value taken from the certificate passes through VerifiableSnils
                        // for formatting; the proxy-mode value skips this step.
                        snils = LANBEREL.Repository.CommonTypes.VerifiableSnils.Parse(snils).ToString(true, true);
                    }
                }
                else
                {
                    snils = connection.Company.Snils;
                }
            }

            if (!string.IsNullOrEmpty(snils))
            {
                catalog.AddParameter(FormParams.Shared.snils, snils);
            }
        }

        /// <summary>
        /// The registered and actual addresses go to separate keys, and each is added only when
        /// present.
        /// </summary>
        private void AddAddress(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.Company.Address.IsNotNull())
            {
                catalog.AddParameter(FormParams.Shared.address, connection.Company.Address);
            }
            if (connection.Company.RealAddress.IsNotNull())
            {
                catalog.AddParameter(FormParams.Shared.InnerAddress, connection.Company.RealAddress);
            }
        }

        private void AddRepresenterAddress(IConnection connection, IParamsCatalog<object> catalog)
        {
            // Needs both a representative and its address; otherwise no representative address key
            // is added.
            if (connection.Company.RepresentedBy.IsNotNull() && connection.Company.RepresentedBy.Address.IsNotNull())
            {
                catalog.AddParameter(FormParams.Representative.representativeAddress, connection.Company.RepresentedBy.Address);
            }
        }

        /// <summary>
        /// OGRN is read from the company itself, yet it is added only inside this Codes check. A
        /// company with null Codes gets no OGRN and no OKPO. Each code is added only when
        /// non-empty, and the OKOPF key takes the OKOPF5 value.
        /// </summary>
        private void AddOrgCodes(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.Company.Codes.IsNotNull())
            {
                catalog
                    .AddIfNotEmpty(FormParams.OrgCodes.OGRN, connection.Company.OgrnString)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKTMO, connection.Company.Codes.OKTMO)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKVED, connection.Company.Codes.OKVED)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKOPF, connection.Company.Codes.OKOPF5)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKFS, connection.Company.Codes.OKFS)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKOGU, connection.Company.Codes.OKOGU)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKDP, connection.Company.Codes.OKDP)
                    .AddIfNotEmpty(FormParams.OrgCodes.OKATO, connection.Company.Codes.OKATO);
                // OKPO is not part of Codes; it is requested through an event.
                AddOkpoCode(connection, catalog);
            }
        }

        /// <summary>
        /// Fills period and year from the module environment only where the catalog has no value
        /// yet. On the document paths this makes them a fallback to the document's own values.
        /// </summary>
        private void AddEnvironmentParams(IParamsCatalog<object> catalog)
        {
            if (_environment.Contains(ModuleEnvironmentParams.WorkingDocumentPeriod))
            {
                var period = _environment.GetParameter(ModuleEnvironmentParams.WorkingDocumentPeriod);
                if (!catalog.Contains(FormParams.Shared.reportingperiod))
                {
                    catalog.AddParameter(FormParams.Shared.reportingperiod, period);
                }
            }

            if (_environment.Contains(ModuleEnvironmentParams.WorkingDocumentYear))
            {
                // The environment must hold the year as a boxed int, because any other type makes
                // this cast throw InvalidCastException. It is stored as a string, like the
                // document year.
                var year = (int)_environment.GetParameter(ModuleEnvironmentParams.WorkingDocumentYear);
                if (!catalog.Contains(FormParams.Shared.reportingyear))
                {
                    catalog.AddParameter(FormParams.Shared.reportingyear, year.ToString());
                }
            }
        }

        /// <summary>
        /// Reads RepresentedBy from the connection itself, while most helpers read it from
        /// connection.Company. The representative's CEO certificate wins over the connection's own.
        /// Its subject name is split by FioEntity into the three signer name keys.
        /// </summary>
        private void AddAbonentSignerFio(IConnection connection, IParamsCatalog<object> catalog)
        {
            var cert = connection.RepresentedBy.IsNotNull() ? connection.RepresentedBy.CeoCertificate : connection.CeoCertificate;
            if (cert.IsNotNull())
            {
                var fioEntity = new FioEntity(Helper.GetFioFromNameComponent(cert.Subject));
                catalog.AddParameter(FormParams.Shared.signerLastName, fioEntity.Фамилия)
                .AddParameter(FormParams.Shared.signerFirstName, fioEntity.Имя)
                .AddParameter(FormParams.Shared.signerPatronymic, fioEntity.Отчество);
            }
        }
        /// <summary>
        /// Uses the company's CEO position, or falls back to the position in the CEO certificate
        /// subject when that is empty. The key is added even when neither source yields a post.
        /// </summary>
        private void AddAbonentSignerPost(IConnection connection, IParamsCatalog<object> catalog)
        {
            var post = connection.Company.CeoPosition;
            if (string.IsNullOrEmpty(post) && connection.Company.CeoCertificate != null)
            {
                connection.Company.CeoCertificate.TryGetPositionFromSubject(out post);
            }
            catalog.AddParameter(FormParams.Shared.signerPost, post);
        }

        /// <summary>
        /// Raw company value with no certificate fallback, unlike signerPost. It can differ from
        /// signerPost, and it may be empty.
        /// </summary>
        private void AddCeoInfo(IConnection connection, IParamsCatalog<object> catalog)
        {
            catalog.AddParameter(FormParams.Shared.ceoPost, connection.Company.CeoPosition);
        }

        /// <summary>
        /// AccountantSigned is set to the string "True" whenever an accountant certificate exists,
        /// even when the name cannot be split. The three name keys are added only for exactly three
        /// space-separated parts.
        /// </summary>
        private void AddAccountantSignerFio(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.AccountantCertificate != null)
            {
                catalog.AddParameter(FormParams.Tax.AccountantSigned, "True");
                var fio = Helper.GetFioFromNameComponent(connection.AccountantCertificate.Subject).Trim().Split(' ');

                if (fio.Length == 3)
                {
                    catalog
                        .AddParameter(FormParams.Tax.AccountantLastName, fio[0])
                        .AddParameter(FormParams.Tax.AccountantFirstName, fio[1])
                        .AddParameter(FormParams.Tax.AccountantMiddleName, fio[2]);
                }
            }
        }

        /// <summary>
        /// With VGTRKKOPMark on, it finds the current Windows user in the domain by SID and adds
        /// the user's Name and Title through GetProperty, along with DecreeRegistration true. This
        /// needs a reachable domain, since a domain PrincipalContext cannot be created without one.
        /// With the setting off, only DecreeRegistration false is added.
        /// </summary>
        private void AddVGTRKParams(IParamsCatalog<object> catalog)
        {
            if (_settings.VGTRKKOPMark)
            {
                UserPrincipal currentUser = UserPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain), WindowsIdentity.GetCurrent().User.Value);
                catalog
                    .AddParameter(FormParams.Tax.DecreeRegistrationEmployeeFio, currentUser.GetProperty("Name"))
                    .AddParameter(FormParams.Tax.DecreeRegistrationEmployeePosition, currentUser.GetProperty("Title"))
                    .AddParameter(FormParams.Tax.DecreeRegistration, true);
            }
            else
            {
                catalog.AddParameter(FormParams.Tax.DecreeRegistration, false);
            }
        }

        /// <summary>
        /// Each name part is added on its own when not blank, so a catalog can hold only some of
        /// the three keys.
        /// </summary>
        private void AddIndividualFIO(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (!connection.Company.FirstName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.individualFirstName, connection.Company.FirstName);
            }
            if (!connection.Company.LastName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.individualLastName, connection.Company.LastName);
            }
            if (!connection.Company.MiddleName.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(FormParams.Shared.individualPatronymic, connection.Company.MiddleName);
            }
        }

        /// <summary>
        /// Takes TaxCode, targettaxcode and TaxDescription from the document's route. The
        /// description is the Label of the SONO.xml entry whose Key equals the code, or empty when
        /// no entry matches. For example, a route code with no dictionary entry still adds both
        /// code keys, with an empty description.
        /// </summary>
        private void AddTaxAndRouteInfo(IDocument document, IParamsCatalog<object> catalog, IConnection connection)
        {
            // The null-conditional read turns a missing route into null, which skips this block.
            var targetTaxCode = document.RelatedRoute?.TaxCode;
            if (targetTaxCode.IsNotNull())
            {
                var targetTaxDescription = _dictionaryService.GetDictionaryByName("SONO.xml")
                        .EntriesCollection
                        .FirstOrDefault(e => e.Key == targetTaxCode)?.Label ?? string.Empty;
                catalog
                .AddParameter(FormParams.Tax.TaxDescription, targetTaxDescription)
                .AddParameter(FormParams.Tax.TaxCode, targetTaxCode)
                .AddParameter(FormParams.Tax.targettaxcode, targetTaxCode);
            }

            // The KPP key depends only on the route existing, not on its tax code.
            if (document.RelatedRoute.IsNotNull())
            {
                catalog.AddParameter(FormParams.Shared.abonentkpp, document.RelatedRoute.KppString);
            }

            // A one-window tax code, when present, replaces the route's code for the main and the
            // related route parameters and the relay code of file names. The route code is only
            // the fallback.
            if (connection.OneWindowTaxCode.IsNotNull())
            {
                catalog
                    .AddParameter(FormParams.Tax.MainRouteTaxCode, connection.OneWindowTaxCode)
                    .AddParameter(FormParams.Tax.RelatedRouteTaxCode, connection.OneWindowTaxCode)
                    .AddParameter(FormParams.Tax.relaytaxcode, connection.OneWindowTaxCode);
            }
            else if (document.RelatedRoute.IsNotNull())
            {
                catalog
                    .AddParameter(FormParams.Tax.MainRouteTaxCode, document.RelatedRoute.TaxCode)
                    .AddParameter(FormParams.Tax.RelatedRouteTaxCode, document.RelatedRoute.TaxCode)
                    .AddParameter(FormParams.Tax.relaytaxcode, document.RelatedRoute.TaxCode);
            }
        }

        /// <summary>
        /// The three content values are lambdas, so actualData is not called here, and each lambda
        /// reads the bytes again whenever it is evaluated. When formInfo is not passed in, it comes
        /// from content detection if Knd is empty, or from the document info factory otherwise. If
        /// it is still null, tax type and subtype are left out.
        /// </summary>
        private void AddDocumentParams(IDocument document, Func<byte[]> actualData, IParamsCatalog<object> catalog, IFormInfo formInfo = null)
        {
            catalog.AddParameter(FormParams.Tax.EncryptPublicKey, () => SearchParam(actualData, TaxParamNames.EncryptPublicKeyHash));
            catalog.AddParameter(FormParams.Tax.DockindH, () => SearchParam(actualData, TaxParamNames.DockindH));
            catalog.AddParameter(FormParams.Tax.DockindJ, () => SearchParam(actualData, TaxParamNames.DockindJ));

            if (formInfo.IsNull())
            {
                if (document.Knd.IsNullEmpty())
                {
                    formInfo = _formSchemasFacade.DetectForm(document.Content);
                }
                else
                {
                    formInfo = _docInfoFactory.DetectForm(document);
                }
                // Runs only when no formInfo was passed. For a document with this Knd, the
                // character at index 11 of its name becomes DType unless it is an underscore. For
                // example, a name with 'K' at that position adds DType "K".
                if ((document.Knd == "0503725") && (document != null && document.Name != null && document.Name.Substring(11, 1) != "_"))
                {
                    catalog.AddParameter(FormParams.Tax.DType, document.Name.Substring(11, 1));
                }

            }

            if (formInfo.IsNull())
            {
                return;
            }
            catalog.AddParameter(FormParams.Tax.taxType, formInfo.TaxType())
                .AddParameter(FormParams.Tax.taxSubtype, formInfo.TaxSubType());
        }

        /// <summary>
        /// Mirrors the document variant, but the title comes from CommonAttachData. Without a
        /// formInfo it first looks the form up by the ViewUrl entry. Only when that url is empty or
        /// missing, or there is no attach data, does it detect the form from content. A non-empty
        /// url whose lookup returns null leaves the form null.
        /// </summary>
        private void AddDocumentParams(IAttachment attachment, Func<byte[]> actualData, IParamsCatalog<object> catalog, IFormInfo formInfo = null)
        {
            catalog.AddParameter(FormParams.Tax.EncryptPublicKey, () => SearchParam(actualData, TaxParamNames.EncryptPublicKeyHash));
            catalog.AddParameter(FormParams.Tax.DockindH, () => SearchParam(actualData, TaxParamNames.DockindH));
            catalog.AddParameter(FormParams.Tax.DockindJ, () => SearchParam(actualData, TaxParamNames.DockindJ));

            if (attachment.IsNotNull() && attachment.CommonAttachData.IsNotNull() && attachment.CommonAttachData.ContainsKey(AttachmentParam.Title))
            {
                catalog.AddParameter(FormParams.Tax.AttachmentTitle, attachment.CommonAttachData[AttachmentParam.Title]);
            }

            if (formInfo.IsNull())
            {
                var view = "";
                if (attachment.IsNotNull() && attachment.CommonAttachData.IsNotNull())
                {
                    // When the key is absent, FirstOrDefault returns a default pair whose Value is
                    // null, so view becomes empty and content detection runs below.
                    view = attachment.CommonAttachData.FirstOrDefault(s => s.Key == AttachmentParam.ViewUrl).Value?.ToString() ?? "";
                    formInfo = _formSchemasFacade.GetFormInfo(view);
                }

                // Also reached when GetFormInfo was called with an empty url; its result is then
                // replaced by content detection.
                if (view == "")
                {
                    formInfo = _formSchemasFacade.DetectForm(attachment.Content);
                }
            }

            if (formInfo.IsNull())
            {
                return;
            }
            catalog.AddParameter(FormParams.Tax.taxType, formInfo.TaxType())
                .AddParameter(FormParams.Tax.taxSubtype, formInfo.TaxSubType());
        }

        /// <summary>
        /// Never detects a form; the type comes only from includedDocInfo. The main document's key
        /// hash is deferred and reads all of mainDocument.Content each time it is evaluated.
        /// </summary>
        private void AddIncludedDocumentParams(IDocument document, Func<byte[]> actualData, IParamsCatalog<object> catalog, IFormInfo includedDocInfo, IDocument mainDocument)
        {
            catalog.AddParameter(FormParams.Tax.EncryptPublicKey, () => SearchParam(actualData, TaxParamNames.EncryptPublicKeyHash));
            catalog.AddParameter(FormParams.Tax.DockindH, () => SearchParam(actualData, TaxParamNames.DockindH));
            catalog.AddParameter(FormParams.Tax.DockindJ, () => SearchParam(actualData, TaxParamNames.DockindJ));

            if (mainDocument != null)
            {

                catalog.AddParameter(FormParams.Tax.MainDocumentEncryptPublicKey, () => SearchParam(() => mainDocument.Content.ReadAllBytes(), TaxParamNames.MainDocumentEncryptPublicKeyHash));
            }

            if (includedDocInfo.IsNull())
            {
                return;
            }

            catalog.AddParameter(FormParams.Tax.taxType, includedDocInfo.TaxType())
                .AddParameter(FormParams.Tax.taxSubtype, includedDocInfo.TaxSubType());

        }

        /// <summary>
        /// canShowTaxpayerInfo is added only for a represented company with
        /// tax:CanShowTaxpayerInfoInConfirm enabled. AreIndividualsPresented is the string "true"
        /// whenever the company has a representative. The law type comes from
        /// connection.IsIndividual.
        /// </summary>
        private void AddAbonentLawInfo(IConnection connection, IParamsCatalog<object> catalog)
        {
            if ((connection.Company.RepresentedBy != null) && _settings.GetSetting<bool>("tax:CanShowTaxpayerInfoInConfirm"))
                catalog.AddParameter(FormParams.Tax.canShowTaxpayerInfo, "true");

            catalog.AddParameter(FormParams.Tax.AreIndividualsPresented, connection.Company.RepresentedBy.IsNull() ? "false" : "true")
                .AddParameter(FormParams.Shared.abonentinn, connection.Company.InnString)
                .AddParameter(FormParams.Other.ExternalCompanyIdentifier, connection.Company.Identifier)
                .AddParameter(FormParams.Shared.abonentlawtype, connection.IsIndividual ? "individual" : "legal");
        }

        /// <summary>
        /// Adds nothing without a representative. Any taxpayer type other than Organization counts
        /// as individual and also gets first, last and middle names. In that branch,
        /// representativeogrn is added a second time with the same value.
        /// </summary>
        private void AddRepresentativeInfoForProcuration(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.Company.RepresentedBy != null)
            {
                catalog
                    .AddParameter(FormParams.Representative.representativelawtype, connection.Company.RepresentedBy.TaxpayerType != TaxpayerTypeEnum.Organization ? "individual" : "legal")
                    .AddParameter(FormParams.Representative.representativeinn, connection.Company.RepresentedBy.InnString)
                    .AddParameter(FormParams.Representative.representativeShortName, connection.Company.RepresentedBy.Title)
                    .AddParameter(FormParams.Representative.representativeogrn, connection.Company.RepresentedBy.OgrnString);
                if (connection.Company.RepresentedBy.TaxpayerType != TaxpayerTypeEnum.Organization)
                {
                    catalog
                        .AddParameter(FormParams.Representative.representativeIpFirstname, connection.Company.RepresentedBy.FirstName)
                        .AddParameter(FormParams.Representative.representativeIpLastname, connection.Company.RepresentedBy.LastName)
                        .AddParameter(FormParams.Representative.representativeIpMiddlename, connection.Company.RepresentedBy.MiddleName)
                        .AddParameter(FormParams.Representative.representativeogrn, connection.Company.RepresentedBy.OgrnString);
                }
            }
        }

        /// <summary>
        /// The Fio is split on single spaces, and three parts map to last, first and middle name
        /// keys in that order. Any other count leaves the names out, but the document name, law
        /// type, INN and name are still added.
        /// </summary>
        private void AddRepresenter(Representative representer, IParamsCatalog<object> catalog)
        {
            catalog.AddParameter(FormParams.Tax.procurationDocumentName, representer.ProcurationDocumentName);
            var fioEntity = representer.Fio.Trim().Split(' ');
            if (fioEntity.Length == 3)
            {
                catalog.AddParameter(FormParams.Representative.representativeIpLastname, fioEntity[0])
                .AddParameter(FormParams.Representative.representativeIpFirstname, fioEntity[1])
                .AddParameter(FormParams.Representative.representativeIpMiddlename, fioEntity[2]);
            }
            catalog.AddParameter(FormParams.Representative.representativelawtype, representer.IsIndividual ? "individual" : "legal")
                .AddParameter(FormParams.Representative.representativeinn, representer.Inn)
                .AddParameter(FormParams.Representative.representativeShortName, representer.Name);
        }

        /// <summary>
        /// Fetches the procuration content for the route and passes non-empty content through the
        /// optional transform. That content drives hasProcuration and DocumentHasRepresent ("2"
        /// with content, "1" without) and is parsed by Representative.GetRepresentative. Without a
        /// company representative, a CEO connection represents itself. With one, the parsed
        /// representative is preferred, and RepresentedBy's INN and full name are the fallback.
        /// </summary>
        private void AddRepresentativeInfo(IDocument document, IConnection connection, IParamsCatalog<object> catalog)
        {
            var procReviewComment = string.Empty;
            // docName holds the procuration content itself; an empty result counts as no
            // procuration.
            var docName = _procurationService.GetProcurationContent(connection, document.RelatedRoute);
            bool hasProcContent = docName != null && docName.Length > 0;
            if (hasProcContent)
            {
                var procTransform = _procurationService.GetProcurationTransform(connection, document);
                if (procTransform != null)
                    docName = procTransform.Transform(docName);
            }
            catalog.AddParameter(FormParams.Tax.hasProcuration, hasProcContent);
            catalog.AddParameter(FormParams.Tax.DocumentHasRepresent, hasProcContent ? "2" : "1");

            if (connection.Company.RepresentedBy.IsNull())
            {
                if (connection.IsCeo)
                {
                    // For self-representation, the company's INN and title and the route's KPP
                    // fill the representative keys.
                    catalog.AddParameter(FormParams.Representative.representativelawtype, connection.IsIndividual ? "individual" : "legal")
                        .AddParameter(FormParams.Representative.representativeinn, connection.Company.InnString)
                        .AddParameter(FormParams.Representative.representativekpp, document.RelatedRoute.KppString)
                        .AddParameter(FormParams.Representative.representativeShortName, connection.Company.Title);
                }
                else
                {
                    var individual = Representative.GetRepresentative(docName);
                    if (individual.IsNotNull())
                    {
                        // The parsed representative's Kpp becomes ProcReviewComment.
                        procReviewComment = individual.Kpp;
                        AddRepresenter(individual, catalog);
                    }
                }
            }
            else
            {
                var legal = Representative.GetRepresentative(docName);
                if (legal.IsNotNull())
                {
                    procReviewComment = legal.Kpp;
                    AddRepresenter(legal, catalog);

                }
                else
                {
                    // The law type here follows the connection, not RepresentedBy's taxpayer type.
                    catalog.AddParameter(FormParams.Representative.representativelawtype, connection.IsIndividual ? "individual" : "legal")
                        .AddParameter(FormParams.Representative.representativeinn, connection.Company.RepresentedBy.InnString)
                        .AddParameter(FormParams.Representative.representativeShortName, connection.Company.RepresentedBy.CompanyFullName);
                }

            }
            // Falls back to the route's KPP when no representative KPP was found. With neither,
            // the key is added as an empty string.
            if (string.IsNullOrEmpty(procReviewComment) && document.RelatedRoute.IsNotNull())
                procReviewComment = document.RelatedRoute.KppString;

            catalog.AddParameter(FormParams.Representative.ProcReviewComment, procReviewComment);
        }

        /// <summary>
        /// Individuals get "Last First Middle" joined with single spaces, and a null part formats
        /// as empty. For example, LastName "A", FirstName "B" and MiddleName null give "A B ".
        /// Every other taxpayer type uses CompanyFullName.
        /// </summary>
        private void AddFullName(IConnection _connection, IParamsCatalog<object> _formParamsCatalog)
        {
            if (_connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers || _connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
            {
                var format = string.Format("{0} {1} {2}", _connection.Company.LastName, _connection.Company.FirstName, _connection.Company.MiddleName);
                _formParamsCatalog.AddParameter(FormParams.Shared.abonentfullname, format);
            }
            else
            {
                _formParamsCatalog.AddParameter(FormParams.Shared.abonentfullname, _connection.Company.CompanyFullName);
            }
        }

        /// <summary>
        /// Only non-individual taxpayers get a short name key.
        /// </summary>
        private void AddShortName(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.Company.TaxpayerType != TaxpayerTypeEnum.IndividualWithoutWorkers
                && connection.Company.TaxpayerType != TaxpayerTypeEnum.IndividualWithWorkers)
            {
                catalog.AddParameter(FormParams.Shared.abonentShortName, connection.Company.CompanyShortName);
            }
        }

        private void AddPhoneNumber(IConnection connection, IParamsCatalog<object> catalog)
        {

            // Added only when a phone number is set, so forms cannot rely on the key existing.
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.Company.PhoneNumber))
            {
                catalog.AddParameter(FormParams.Shared.abonentPhoneNumber, connection.Company.PhoneNumber);
            }
        }


        private void AddEmail(IConnection connection, IParamsCatalog<object> catalog)
        {
            // Added only when an email is set.
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.Company.Email))
            {
                catalog.AddParameter(FormParams.Shared.abonentEmail, connection.Company.Email);
            }
        }

        private void AddIdAbonentSOED(IConnection connection, IParamsCatalog<object> catalog)
        {
            // The value is the connection's Order693Guid; the Company check only gates whether it
            // is added.
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.Order693Guid))
            {
                catalog.AddParameter(FormParams.Tax.IDAbonentSOED, connection.Order693Guid);
            }
        }


        /// <summary>
        /// Publishes RequestOkpoEvent with the company, then reads Okpo back from the same args
        /// object. A value appears only if a subscriber sets it during Publish. Without a
        /// subscriber, or with an empty answer, no OKPO key is added.
        /// </summary>
        private void AddOkpoCode(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.Company.IsNotNull())
            {
                var args = new RequestOkpoEventArg(connection.Company);
                _eventAggregator.GetEvent<RequestOkpoEvent>().Publish(args);
                var okpoValue = args.Okpo;
                if (!string.IsNullOrEmpty(okpoValue))
                {
                    catalog.AddIfNotEmpty(FormParams.OrgCodes.OKPO, okpoValue);
                }
            }

        }

        /// <summary>
        /// Reads the period code and report year from the main document's content through the
        /// search engine. Null results become empty strings, which the checks below skip. A
        /// non-string value would make the casts throw.
        /// </summary>
        private void ExtendIncludeCatalogFromMainDoc(IParamsCatalog<object> catalog, IDocument mainDocument)
        {
            var period = (string)(_searchParams.GetParamValue(mainDocument.Content, TaxParamNames.OperationPeriodCode) ?? string.Empty);
            var reportYear = (string)(_searchParams.GetParamValue(mainDocument.Content, TaxParamNames.ReportYear) ?? string.Empty);

            if (!period.IsNullEmpty())
            {
                catalog.AddParameter(FormParams.Shared.reportingperiod, reportYear);
            }
            if (!reportYear.IsNullEmpty())
            {
                catalog.AddParameter(FormParams.Shared.reportingyear, period);
            }
        }

        /// <summary>
        /// Calls the content function once per call and wraps the bytes in a temporary stream,
        /// which is disposed right after the lookup. Every evaluation of a deferred parameter
        /// repeats this read.
        /// </summary>
        private object SearchParam(Func<byte[]> getContentFunc, TaxParamNames paramName)
        {
            using (var stream = LANBEREL.Utility.Streams.StreamLocator.GetTempStream(getContentFunc.Invoke()))
            {
                return _searchParams.GetParamValue(stream, paramName);
            }
        }

        /// <summary>
        /// A given route takes precedence. Otherwise the first main route of the connection is
        /// used, and with no main route nothing is added.
        /// </summary>
        private void AddRouteInfoForProcuration(IParamsCatalog<object> catalog, IConnection connection, ITaxRoute route)
        {
            if (route == null)
            {
                // Stays null when Routes is empty or none is marked main.
                route = connection.Routes.FirstOrDefault(r => r.IsMain);
            }
            if (route != null)
            {
                catalog.AddParameter(FormParams.Tax.MainRouteTaxCode, route.TaxCode)
                    .AddParameter(FormParams.Tax.TaxCode, route.TaxCode)
                    .AddParameter(FormParams.Shared.abonentkpp, route.KppString);

            }
        }
    }
}
