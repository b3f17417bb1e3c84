/*
 * Fills a parameter catalog that forms read when rendering documents. The basic CreateCatalog
 * writes the subscriber company's identifiers, the current date, address, statistical codes, name,
 * contacts, program info and bank requisites. The extended overload runs the basic one first and
 * then adds signature, recipient, submitter and contractor data. Both work through _paramsCatalog,
 * which the basic overload sets from the caller's catalog or a new one, so the extended overload
 * depends on that call coming first. AddAdditionalSignToCatalog merges a document's signatures
 * into a catalog that may already hold signature info.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.UnitOfWork;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;
using static LANBEREL.FormInfrastructure.FormParams.FormParams;

namespace LANBEREL.Edo.Module.Factories
{
    /// <summary>
    /// Фабрика для создания <see cref="ParamsCatalog{object}">каталога</see> общих параметров формы.
    /// </summary>
    public class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
    {

        /// <summary>
        /// Supplies ProductVersion for the program-version parameter.
        /// </summary>
        private IVariableResources _varResources;
        /// <summary>
        /// Used to ask other subscribers for the OKPO code through RequestOkpoEvent.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Verifies signatures and hands back the signing certificate in GetSignInfo.
        /// </summary>
        private ICryptoService _cryptoService;
        private ILoggerFacade _logger;
        /// <summary>
        /// Catalog being filled by the current CreateCatalog call. It is replaced on every basic
        /// CreateCatalog call, so it is state shared between the public methods and the helpers
        /// they invoke.
        /// </summary>
        private IParamsCatalog<object> _paramsCatalog;
        /// <summary>
        /// Opens the scope in which bank requisites are read.
        /// </summary>
        private IInfrastructureUoWService _uowInfService;

        public DocumentParamsCatalogFactory(IVariableResources varResources,
            ICryptoService cryptoService, ILoggerFacade logger, IInfrastructureUoWService uowInfService, IEventAggregator eventAggregator)
        {
            _varResources = varResources;
            _cryptoService = cryptoService;
            _logger = logger;
            _uowInfService = uowInfService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Создает <see cref="ParamsCatalog{object}">каталог</see> общих параметров формы на основе данных подключения.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="catalog"><see cref="IParamsCatalog{object}">Каталог</see> параметров рендеринга.</param>
        /// <param name="selectedYear">Выбранный год для определения минимальной даты формы.</param>
        /// <returns>Каталог параметров рендеринга.</returns>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, int? selectedYear)
        {
            // A catalog supplied by the caller is filled in place and returned; only a null
            // catalog gets a fresh one.
            _paramsCatalog = catalog ?? new ParamsCatalog<object>();

            _paramsCatalog
                .AddParameter(Shared.abonentinn, connection.Company.InnString)
                .AddParameter(OrgCodes.OGRN, connection.Company.OgrnString);

            // The reporting year is stored as the boxed int? value, and only when a year was
            // selected.
            if (selectedYear != null)
                _paramsCatalog.AddParameter(Shared.reportingyear, selectedYear);

            // Formats the current local date as dd.MM.yyyy with zero padding, so day 5 of month 3
            // gives 05.03 followed by the four-digit year.
            _paramsCatalog.AddParameter(Other.documentdate, $"{DateTime.Now.Day:00}.{DateTime.Now.Month:00}.{DateTime.Now.Year:0000}");

            AddAddress(connection, _paramsCatalog);

            AddOrgCodes(connection, _paramsCatalog);

            AddFullName(connection, _paramsCatalog);

            AddPhoneNumber(connection, _paramsCatalog);

            AddKpp(connection, _paramsCatalog);

            AddProgrammInfo(_paramsCatalog);

            AddBankRequisites(connection, _paramsCatalog);

            AddEmail(connection, _paramsCatalog);

            return _paramsCatalog;
        }

        /// <summary>
        /// Создает <see cref="ParamsCatalog{object}">каталог</see> общих параметров формы на основе данных подключения, легального участника документооборота и документа.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="contractingParty">Легальный участник документооборота.</param>
        /// <param name="document">Документ.</param>
        /// <param name="signatures">Подписи.</param>
        /// <param name="catalog"><see cref="IParamsCatalog{object}">Каталог</see> параметров рендеринга.</param>
        /// <param name="selectedYear">Выбранный год для определения минимальной даты формы.</param>
        /// <returns>Каталог параметров рендеринга.</returns>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IContractingParty contractingParty, IEdoExchangeMember document, IEnumerable<ISignature> signatures, IParamsCatalog<object> catalog, int? selectedYear)
        {
            // Must run first: it sets _paramsCatalog, which every helper below writes into.
            CreateCatalog(connection, catalog, selectedYear);
            // Signature info is added only for signatures whose certificate could be obtained. If
            // there are none, no signInfos key is written.
            AddSignInfo(document, signatures, _paramsCatalog);

            // Reads contractingParty.AbonentIdentifier directly, so this overload expects a
            // non-null party.
            AddRecipientID(contractingParty, _paramsCatalog);

            AddSubmiterID(connection, _paramsCatalog);

            AddContractorInfo(contractingParty, _paramsCatalog);

            return _paramsCatalog;
        }

        /// <summary>
        /// Adds the certificates of document.DocumentSignatures to the catalog's signature list.
        /// When a signInfos entry already exists, new signatures are merged into that list.
        /// Otherwise the list is built from scratch, as in CreateCatalog.
        /// </summary>
        public void AddAdditionalSignToCatalog(IDocument document, IParamsCatalog<object> catalog, bool areThrowingCustomer)
        {
            if (catalog.Contains(FormParams.Sign.signInfos))
            {
                // Relies on the stored value being a list, which holds for the List<SignInfo> that
                // AddSignInfo stores. The list is changed in place.
                var signInfo = catalog.GetParameter(FormParams.Sign.signInfos) as IList<SignInfo>;
                foreach (ISignature signature in document.DocumentSignatures)
                {
                    SignInfo sign = GetSignInfo(document, signature);
                    // Duplicates are detected by certificate serial number only, so another
                    // signature made with an already listed certificate is dropped.
                    if (sign.IsNotNull() && !signInfo.Any(x => x.CertificateSerialNumber == sign.CertificateSerialNumber))
                    {
                        // With areThrowingCustomer set, each new signature goes to the front, so
                        // several new ones end up in reverse of their DocumentSignatures order;
                        // otherwise they are appended.
                        if (areThrowingCustomer)
                        {
                            signInfo.Insert(0, sign);
                        }
                        else
                        {
                            signInfo.Add(sign);
                        }
                    }
                    // Writes the same list instance back under the key on every pass of the loop.
                    catalog.AddParameter(FormParams.Sign.signInfos, signInfo);
                }
            }
            else
            {
                // No earlier signature list: build one, which writes the key only if at least one
                // certificate is found.
                AddSignInfo(document, document.DocumentSignatures, catalog);
            }
        }

        /// <summary>
        /// Individual entrepreneurs, with or without workers, are named by last, first and middle
        /// name separated by spaces. Every other taxpayer type uses CompanyFullName.
        /// </summary>
        private void AddFullName(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers
                || connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers)
            {
                var fullName = $"{connection.Company.LastName} {connection.Company.FirstName} {connection.Company.MiddleName}";
                paramsCatalog.AddParameter(Shared.abonentfullname, fullName);
            }
            else
            {
                paramsCatalog.AddParameter(Shared.abonentfullname, connection.Company.CompanyFullName);
            }
        }

        /// <summary>
        /// Builds a comma-separated address from the non-null parts in fixed order: postcode,
        /// region code, region, city, locality, street, then the house part. With House "12",
        /// Housing "3" and Office "45" the house part is "12к3 кв 45". Housing and Office are
        /// dropped when House is null. A missing address adds nothing.
        /// </summary>
        private void AddAddress(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            var address = connection.Company.Address;

            if (address == null)
            {
                return;
            }

            var collection = new List<string>();
            if (address.Postcode != null)
            {
                collection.Add(address.Postcode);
            }

            if (address.RegionCode != null)
            {
                collection.Add(address.RegionCode);
            }

            if (address.Region != null)
            {
                collection.Add(address.Region);
            }

            if (address.City != null)
            {
                collection.Add(address.City);
            }

            if (address.Locality != null)
            {
                collection.Add(address.Locality);
            }

            if (address.Street != null)
            {
                collection.Add(address.Street);
            }

            if (address.House != null)
            {
                string house = address.House;

                if (address.Housing != null)
                {
                    house = $"{house}к{address.Housing}";
                }

                if (address.Office != null)
                {
                    house = $"{house} кв {address.Office}";
                }

                collection.Add(house);
            }

            // With no non-null parts the joined string is empty and is passed to AddIfNotEmpty as
            // is.
            paramsCatalog.AddIfNotEmpty(FormParams.Pribevio.abonentAddress, string.Join(", ", collection.ToArray()));
        }

        /// <summary>
        /// OKOPF is filled from the OKOPF5 field. When Codes is null, only OGRN and OKPO can be
        /// added.
        /// </summary>
        private void AddOrgCodes(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            paramsCatalog.AddIfNotEmpty(OrgCodes.OGRN, connection.Company.OgrnString);

            if (connection.Company.Codes.IsNotNull())
            {
                paramsCatalog
                    .AddIfNotEmpty(OrgCodes.OKTMO, connection.Company.Codes.OKTMO)
                    .AddIfNotEmpty(OrgCodes.OKVED, connection.Company.Codes.OKVED)
                    .AddIfNotEmpty(OrgCodes.OKOPF, connection.Company.Codes.OKOPF5)
                    .AddIfNotEmpty(OrgCodes.OKFS, connection.Company.Codes.OKFS)
                    .AddIfNotEmpty(OrgCodes.OKOGU, connection.Company.Codes.OKOGU)
                    .AddIfNotEmpty(OrgCodes.OKDP, connection.Company.Codes.OKDP)
                    .AddIfNotEmpty(OrgCodes.OKATO, connection.Company.Codes.OKATO);
            }

            // OKPO is obtained separately through the event aggregator, not from Codes.
            AddOkpoCode(connection, paramsCatalog);
        }

        /// <summary>
        /// Every requisite writes the same four keys, so with several requisites the outcome
        /// depends on how AddIfNotEmpty treats a key that is already set.
        /// </summary>
        private void AddBankRequisites(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            // Requisites are enumerated inside a unit-of-work scope, which is disposed once all of
            // them are copied.
            using (_uowInfService.GetScope())
            {
                if (connection.Company.BankRequisites.IsNotNull())
                {
                    foreach (IBankRequisites br in connection.Company.BankRequisites)
                    {
                        paramsCatalog
                            .AddIfNotEmpty(Shared.BIK, br.BIK)
                            .AddIfNotEmpty(Shared.bankName, br.BankName)
                            .AddIfNotEmpty(Shared.account, br.Account)
                            .AddIfNotEmpty(Shared.korrAccount, br.KorrAccount);
                    }
                }
            }
        }

        /// <summary>
        /// The phone is added only when it is non-empty. A whitespace-only value still passes,
        /// unlike the KPP check below.
        /// </summary>
        private void AddPhoneNumber(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.Company.PhoneNumber))
            {
                paramsCatalog.AddParameter(Shared.abonentPhoneNumber, connection.Company.PhoneNumber);
            }
        }

        private void AddEmail(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.Company.Email))
            {
                paramsCatalog.AddParameter(Shared.abonentEmail, connection.Company.Email);
            }
        }

        private void AddKpp(IConnection connection, IParamsCatalog<object> catalog)
        {
            // Codes may be missing, as in AddOrgCodes; then no KPP is added.
            if (connection.Company.Codes.IsNotNull() && !connection.Company.Codes.MainKpp.IsNullEmptyOrWhiteSpace())
            {
                catalog.AddParameter(Shared.abonentkpp, connection.Company.Codes.MainKpp);
            }
        }

        private void AddProgrammInfo(IParamsCatalog<object> paramsCatalog)
        {
            // ProductVersion must be non-null, since its Length is read.
            string version = _varResources.ProductVersion;
            //Обрезаем по длине т.к. на форме фиксированное кол-во символов.
            version = version.Length > 10 ? version.Substring(0, 10) : version;

            // The module type is written as its enum description in lower case.
            paramsCatalog.AddParameter(Shared.moduleTypeName, ModuleType.LkPprb.ToDescription().ToLower());

            // The program name is a fixed literal, written in upper case.
            paramsCatalog.AddParameter(FormParams.Pribevio.programmName, "Фельдъегерь".ToUpper());
            paramsCatalog.AddParameter(FormParams.Pribevio.programmVersion, version);
        }

        /// <summary>
        /// Publishes a request carrying the company and reads eventArg.Okpo right after Publish. A
        /// value is therefore added only if a subscriber fills it during the publish call; with no
        /// such subscriber, OKPO is left out.
        /// </summary>
        private void AddOkpoCode(IConnection connection, IParamsCatalog<object> catalog)
        {
            var eventArg = new RequestOkpoEventArg(connection.Company);
            _eventAggregator.GetEvent<RequestOkpoEvent>().Publish(eventArg);

            if (!string.IsNullOrEmpty(eventArg.Okpo))
            {
                catalog.AddIfNotEmpty(OrgCodes.OKPO, eventArg.Okpo);
            }
        }

        /// <summary>
        /// Collects a SignInfo for each signature, skipping those without a certificate, and writes
        /// signInfos only when the collection is not empty.
        /// </summary>
        private void AddSignInfo(IEdoExchangeMember doc, IEnumerable<ISignature> signs, IParamsCatalog<object> catalog)
        {
            ICollection<SignInfo> signInfoCollection = new List<SignInfo>();

            foreach (ISignature signature in signs)
            {
                SignInfo signInfo = GetSignInfo(doc, signature);

                if (signInfo.IsNotNull())
                {
                    signInfoCollection.Add(signInfo);
                }
            }

            if (signInfoCollection.Any())
            {
                catalog.AddParameter(FormParams.Sign.signInfos, signInfoCollection);
            }
        }

        /// <summary>
        /// Verifies the signature against the document content and takes the certificate returned
        /// through ref cert. Verification errors are logged at low priority and swallowed, so a
        /// failed check yields null instead of an exception.
        /// </summary>
        private SignInfo GetSignInfo(IEdoExchangeMember doc, ISignature sign)
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;
            try
            {
                _cryptoService.VerifySign(doc.Content, sign.Content, ref cert);
            }
            catch (Exception ex)
            {
                _logger.Log($"Ошибка проверки подписи {sign.CertificateThumbprint}: {ex.Message}", Category.Exception, Priority.Low);
            }

            if (cert!=null)
            {
                // Validity dates are parsed from the certificate's date strings, which are
                // formatted and parsed with the current culture.
                var certificateDateEnd = DateTime.Parse(cert.GetExpirationDateString());

                var certificateDateStart = DateTime.Parse(cert.GetEffectiveDateString());

                return new SignInfo
                {
                    CertificateDateEnd = certificateDateEnd,
                    CertificateDateStart = certificateDateStart,
                    CertificateIssuer = cert.Issuer,
                    CertificateOwner = cert.Subject,
                    CertificateSerialNumber = cert.SerialNumber
                };
            }

            return null;
        }

        /// <summary>
        /// A null party adds nothing. Bank fields come from LegalInfo.Requisites and are null when
        /// Requisites is null. The phone is the first entry of PhoneNumbers, or null when there is
        /// none.
        /// </summary>
        private void AddContractorInfo(IContractingParty contractorInfo, IParamsCatalog<object> paramsCatalog)
        {
            if (contractorInfo != null)
            {
                paramsCatalog
                    .AddIfNotEmpty(FormParams.Edo.bankName, contractorInfo.LegalInfo.Requisites?.BankName)
                    .AddIfNotEmpty(FormParams.Edo.bik, contractorInfo.LegalInfo.Requisites?.BIK)
                    .AddIfNotEmpty(FormParams.Edo.korrAccount, contractorInfo.LegalInfo.Requisites?.KorrAccount)
                    .AddIfNotEmpty(FormParams.Edo.numberBankAccount, contractorInfo.LegalInfo.Requisites?.Account)
                    .AddIfNotEmpty(FormParams.Edo.recipientEmail, contractorInfo.Email)
                    .AddIfNotEmpty(FormParams.Edo.recipientOkpo, contractorInfo.LegalInfo.Requisites?.OKPO)
                    .AddIfNotEmpty(FormParams.Edo.recipientPhoneNumber, contractorInfo.PhoneNumbers.FirstOrDefault()?.PhoneNumber);
            }
        }

        private void AddRecipientID(IContractingParty contractingParty, IParamsCatalog<object> paramsCatalog)
        {
            paramsCatalog
                .AddIfNotEmpty(FormParams.Edo.recipientID, contractingParty.AbonentIdentifier);
        }

        /// <summary>
        /// The submitter ID is the connection's AbonentIdentifier and is added only when it is
        /// non-empty.
        /// </summary>
        private void AddSubmiterID(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.AbonentIdentifier))
            {
                paramsCatalog.AddParameter(FormParams.Edo.submiterID, connection.AbonentIdentifier);
            }
        }
    }
}
