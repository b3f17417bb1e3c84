/*
 * Builds the key-value parameter catalog used to prefill report forms from a connection's company
 * data, the report content, an optional document and period, or a disability sheet. The second
 * public overload runs the first and then adds period, year and document values. The third builds
 * a smaller catalog on its own. Each private Add helper writes one group of values into the same
 * catalog instance and mostly skips values that are missing. Some values come from other services:
 * KPP from an event-aggregator request, year and quarter from parsing the report bytes, and the
 * daily register number from a read-only repository count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Enums;
using LANBEREL.Pribevio.FormInfrastructure.SearchParams;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Streams;
using TORDALOR.Crypto;
using FormParams = LANBEREL.FormInfrastructure.FormParams;

namespace LANBEREL.Pribevio.Module.Factories
{
    public class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
    {
        public DocumentParamsCatalogFactory(
            IVariableResources varResources, 
            IReportingPeriodSet reportingPeriodSet, 
            ISearchParamService searchParams,
            IEventAggregator eventAggregator,
            IPribevioUoWService uowService,
            IPribevioDalFacade dalFacade
            )
        {
            _varResources = varResources;
            _reportingPeriodSet = reportingPeriodSet;
            _searchParams = searchParams;
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }              
        /// <summary>
        /// Fills the given catalog in place, or a new one when it is null, and returns that same
        /// instance. The register number, INN and OGRN are written first, then the document date,
        /// then each helper in turn.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(Func<Byte[]> actualData, IConnection connection, IParamsCatalog<object> catalog)
        {
            var result = catalog ?? new ParamsCatalog<object>();

            result
                .AddParameter(FormParams.FormParams.Pribevio.abonentfssregnumber, connection.RegNumber)                
                .AddParameter(FormParams.FormParams.Shared.abonentinn, connection.Company.InnString)
                .AddParameter(FormParams.FormParams.OrgCodes.OGRN, connection.Company.OgrnString);
            // Дата формирования формы
            result.AddParameter(FormParams.FormParams.Other.documentdate,
                string.Format("{0:0000}-{1:00}-{2:00}", System.DateTime.Now.Year, System.DateTime.Now.Month,
                    System.DateTime.Now.Day));

            // Runs before the connection-based helpers; it registers delegates instead of parsed
            // values, so the report bytes are only read if the catalog invokes them.
            AddQuartAndYearFromData(actualData, result);
            AddAddress(connection, result);
            AddOrgCodes(connection, result);
            AddFullName(connection, result);
            AddPhoneNumber(connection, result);
            AddEmail(connection, result);
            AddKpp(connection, result);
            AddProgrammInfo(result);
            AddSigner(connection, result);
            AddIndividualFIO(connection, result);
            AddAccountantFio(connection, result);
            // Unlike the third overload, this one also adds the individual's name parts, the chief
            // accountant's name and the CEO's post and name.
            AddCeoInfo(connection, result); //Должность и ФИО руководителя
            return result;
        }

        /// <summary>
        /// Every value set by the first overload is still present. The optional arguments only add
        /// values: a null period, year or document adds nothing for that argument.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(Func<byte[]> actualData, IConnection connection, IParamsCatalog<object> catalog, 
            IDocument document, IPribevioReportingPeriod selectedPeriod, int? selectedYear)
        {
            var result = CreateCatalog(actualData, connection, catalog);
            if (selectedPeriod != null)
            {
                // The period type's numeric value is padded to two digits, so a value of 3 becomes
                // "03".
                result.AddParameter(FormParams.FormParams.Shared.quartnum, ((int) selectedPeriod.PeriodType).ToString("00"));
            }
            if (selectedYear != null)
            {
                result.AddParameter(FormParams.FormParams.Shared.yearnum, selectedYear.Value.ToString());
            }
            if (document != null)
            {
                result
                    .AddParameter(FormParams.FormParams.Pribevio.IsPutDoc, false)
                    .AddParameter(FormParams.FormParams.Pribevio.creationDate, document.CreationDate);

                // Only scan documents and electronic cancel-decision documents get a register
                // number for the day.
                if (document.Type == DocumentType.FormScanDoc || document.Type == DocumentType.FormDecisionActionCancelElectron)
                {
                    // Counts documents of the same type linked to this connection, filtered by
                    // StartAfterDate set to the start of today.
                    var p = new PribevioExchangeQueryParam
                    {
                            RelatedConnections = new List<string> { connection.Identifier.ToString() },
                            Type = document.Type,
                            StartAfterDate = DateTime.Today
                    };
                    int documentsCount;
                    // The count runs inside a read-only unit-of-work scope that is disposed as
                    // soon as the query returns.
                    using (_uowService.GetReadonlyScope())
                    {
                        documentsCount = (int) _dalFacade.Repositories.ExchangeRepository.QueryCount(p);
                    }
                    // The next number is the count plus one, padded to four digits, so 6 existing
                    // documents give "0007".
                    result.AddParameter(FormParams.FormParams.Pribevio.registerNumberForToday, string.Format("{0:d4}", documentsCount + 1));
                }
            }
            return result;
        }

        /// <summary>
        /// Starts from a new catalog and adds the disability sheet state as a string. It adds no
        /// document date, reporting year or quarter, individual or CEO name, or accountant name.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(Func<byte[]> actualData, IConnection connection, IDisabiltySheet disabiltySheet)
        {
            var result = (new ParamsCatalog<object>())            
                .AddParameter(FormParams.FormParams.Pribevio.abonentfssregnumber, connection.RegNumber)                
                .AddParameter(FormParams.FormParams.Shared.abonentinn, connection.Company.InnString)
                .AddParameter(FormParams.FormParams.OrgCodes.OGRN, connection.Company.OgrnString)
                .AddParameter(FormParams.FormParams.Pribevio.disabilitySheetState, disabiltySheet.State.ToStringValue());

            AddAddress(connection, result);
            AddOrgCodes(connection, result);
            AddFullName(connection, result);
            AddSigner(connection, result);
            AddPhoneNumber(connection, result);
            AddEmail(connection, result);
            AddKpp(connection, result);
            AddProgrammInfo(result);
            return result;
        }

        #region AddParams methods

        /// <summary>
        /// Формирования параметров отчетного периода из документа
        /// </summary>
        private void AddQuartAndYearFromData(Func<Byte[]> actualData, IParamsCatalog<object> catalog)
        {

            // Each delegate calls SearchParam on its own, so reading both values runs actualData
            // and the parse twice.
            catalog.AddParameter(FormParams.FormParams.Shared.reportingyear, () => SearchParam(actualData, PribevioReportParams.YEAR));
            catalog.AddParameter(FormParams.FormParams.Shared.reportingperiod, () => SearchParam(actualData, PribevioReportParams.QUART));
        }

        /// <summary>
        /// Формирования параметров полей подписанта (ФИО), если в сертификате они есть.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="paramsCatalog">Коллекция параметров.</param>
        private void AddSigner(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {

            // Если сертификат присутствует, берем из него данные.
            if (connection.Company.CeoCertificate != null)
            {
                // The certificate subject is split into surname, first name and patronymic. The
                // null-conditional ToUpper leaves a missing part null instead of throwing.
                var fieldEntity = new FioEntity(Helper.GetFioFromNameComponent(connection.Company.CeoCertificate.Subject));

                paramsCatalog.AddParameter(FormParams.FormParams.Shared.signerLastName, fieldEntity.Фамилия?.ToUpper())
                    .AddParameter(FormParams.FormParams.Shared.signerFirstName, fieldEntity.Имя?.ToUpper())
                    .AddParameter(FormParams.FormParams.Shared.signerPatronymic, fieldEntity.Отчество?.ToUpper());
            }
        }

        /// <summary>
        /// Добавление параметров полного наименования юр. лица.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="paramsCatalog">Коллекция параметров.</param>
        private void AddFullName(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            // For both individual taxpayer types, the full name is built as "LastName FirstName
            // MiddleName". A null part becomes an empty string, so a missing middle name leaves a
            // trailing space. All other taxpayer types use CompanyFullName.
            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers ||
                connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
            {
                var fio = $"{connection.Company.LastName} {connection.Company.FirstName} {connection.Company.MiddleName}";
                paramsCatalog.AddParameter(FormParams.FormParams.Shared.abonentfullname, fio);
            }
            else
            {
                paramsCatalog.AddParameter(FormParams.FormParams.Shared.abonentfullname, connection.Company.CompanyFullName);
            }
        }        

        /// <summary>
        /// Добавление параметров адреса юр. лица.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="paramsCatalog">Коллекция параметров.</param>
        private void AddAddress(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            var address = connection.Company.Address;
            // With no address, neither the text address nor the ZendatraAddress parameter is added.
            if (address == null) return;
            // Parts are collected in this order: postcode, region code, region, city, locality,
            // street, house. Null parts are skipped, but empty strings are kept.
            var strs = new List<string>();
            if (address.Postcode != null)
            {
                strs.Add(address.Postcode);
            }
            if (address.RegionCode != null)
            {
                strs.Add(address.RegionCode);
            }
            if (address.Region != null)
            {
                strs.Add(address.Region);
            }
            if (address.City != null)
            {
                strs.Add(address.City);
            }
            if (address.Locality != null)
            {
                strs.Add(address.Locality);
            }
            if (address.Street != null)
            {
                strs.Add(address.Street);
            }
            if (address.House != null)
            {
                // Housing and office are appended only when a house is present. For example, house
                // "12", housing "3" and office "45" give "12к3 кв 45".
                var house = address.House;
                if (address.Housing != null)
                {
                    house = $"{house}к{address.Housing}";
                }
                if (address.Office  != null)
                {
                    house = $"{house} кв {address.Office }";
                }
                strs.Add(house);
            }
            // The parts are joined with ", " into the text address, which is added only if it is
            // not empty. The address object itself is added under the shared address key whenever
            // the address is non-null.
            paramsCatalog.AddIfNotEmpty(FormParams.FormParams.Pribevio.abonentAddress, string.Join(", ", strs.ToArray()))
                .AddParameter(FormParams.FormParams.Shared.address,address);
        }

        /// <summary>
        /// Добавление параметров кодов юр. лица.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="paramsCatalog">Коллекция параметров.</param>
        private void AddOrgCodes(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            // OGRN is written again here with AddIfNotEmpty. The remaining codes are written only
            // when the Codes object exists.
            paramsCatalog.AddIfNotEmpty(FormParams.FormParams.OrgCodes.OGRN, connection.Company.OgrnString);
            if (connection.Company.Codes.IsNotNull())
            {

                // OKOPF is filled from the five-character OKOPF5 field, and the department name
                // comes from PribevioRegionName.
                paramsCatalog
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.OKTMO, connection.Company.Codes.OKTMO)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.OKVED, connection.Company.Codes.OKVED)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.OKOPF, connection.Company.Codes.OKOPF5)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.OKFS, connection.Company.Codes.OKFS)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.OKOGU, connection.Company.Codes.OKOGU)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.OKDP, connection.Company.Codes.OKDP)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.OKATO, connection.Company.Codes.OKATO)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.SubordinationCode, connection.Company.Codes.SubordinationCode)                    
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.PribevioDepartmentName, connection.Company.Codes.PribevioRegionName)
                    .AddIfNotEmpty(FormParams.FormParams.OrgCodes.HeadOrgRegNumber, connection.Company.Codes.HeadOrgRegNumber);
            }
        }

        /// <summary>
        /// Добавление параметров телефона юр лица.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="paramsCatalog">Коллекция параметров.</param>
        private void AddPhoneNumber(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            // The phone is added only when it is non-null and non-empty; otherwise the key is left
            // unset.
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.Company.PhoneNumber))
            {
                paramsCatalog.AddParameter(FormParams.FormParams.Shared.abonentPhoneNumber, connection.Company.PhoneNumber);
            }
        }

        /// <summary>
        /// Добавление параметров эл. почты юр лица.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="paramsCatalog">Коллекция параметров.</param>
        private void AddEmail(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            if (connection.Company.IsNotNull() && !string.IsNullOrEmpty(connection.Company.Email))
            {
                paramsCatalog.AddParameter(FormParams.FormParams.Shared.abonentEmail, connection.Company.Email);
            }
        }
        /// <summary>
        /// Добавление параметров кпп.
        /// </summary>
        private void AddKpp(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.Company.IsNotNull())
            {
                // KPP is requested by publishing RequestKppEvent and then reading arg.Kpp right
                // after Publish returns. A value appears only if a subscriber filled it during the
                // publish. A blank or whitespace result adds no parameter.
                var arg = new RequestKppEventArg(connection.Company);
                _eventAggregator.GetEvent<RequestKppEvent>().Publish(arg);
                var kpp = arg.Kpp;
                if (kpp.IsNullEmptyOrWhiteSpace().Not())
                {
                    catalog.AddParameter(FormParams.FormParams.Shared.abonentkpp, kpp);
                }
            }
        }

        private void AddProgrammInfo(IParamsCatalog<object> paramsCatalog)
        {
            // The product version is cut to its first 10 characters, so "1.2.3.4567890" becomes
            // "1.2.3.4567". Shorter versions are kept as they are.
            var tordalor3Version = _varResources.ProductVersion;
            if (tordalor3Version.Length > 10) tordalor3Version = tordalor3Version.Substring(0, 10);
            // The program name is a fixed string upper-cased at runtime. The module type name is
            // the enum's description, lower-cased.
            paramsCatalog.AddParameter(FormParams.FormParams.Pribevio.programmName, "Фельдъегерь".ToUpper());
            paramsCatalog.AddParameter(FormParams.FormParams.Pribevio.programmVersion, tordalor3Version);
            paramsCatalog.AddParameter(FormParams.FormParams.Shared.moduleTypeName, ModuleType.Pribevio.ToDescription().ToLower());
        }

        #endregion

        /// <summary>
        /// Gets fresh bytes from the delegate, wraps them in a temporary stream for the search
        /// service, and disposes the stream once the value has been looked up. The value is
        /// returned as an untyped object.
        /// </summary>
        private object SearchParam(Func<Byte[]> getContentFunc, PribevioReportParams paramName)
        {
            using (Stream reportStream = StreamLocator.GetTempStream(getContentFunc.Invoke()))
            {
                return _searchParams.GetParamValue(reportStream, paramName);
            }
        }

        /// <summary>
        /// Each name part is added under its own key, and only when it is not null, empty or
        /// whitespace, so a blank middle name simply leaves the patronymic unset.
        /// </summary>
        private void AddIndividualFIO(IConnection connection, IParamsCatalog<object> catalog)
        {
            if (connection.Company.FirstName.IsNullEmptyOrWhiteSpace().Not())
            {
                catalog.AddParameter(FormParams.FormParams.Shared.individualFirstName, connection.Company.FirstName);
            }
            if (connection.Company.LastName.IsNullEmptyOrWhiteSpace().Not())
            {
                catalog.AddParameter(FormParams.FormParams.Shared.individualLastName, connection.Company.LastName);
            }
            if (connection.Company.MiddleName.IsNullEmptyOrWhiteSpace().Not())
            {
                catalog.AddParameter(FormParams.FormParams.Shared.individualPatronymic, connection.Company.MiddleName);
            }
        }

        /// <summary>
        /// Разобрать Фио и положить в параметры формы
        /// </summary>
        private void AddAccountantFio(IConnection connection, IParamsCatalog<object> catalog)
        {
            // The accountant's full name is split by FioEntity. All three parts are then added,
            // even when a part comes back null.
            if (connection.Company.HeadAccountantName.IsNotNullEmptyOrWhiteSpace())
            {
                var accountantFioParts = new FioEntity(connection.Company.HeadAccountantName);
                catalog.AddParameter(FormParams.FormParams.Shared.accountantFirstName, accountantFioParts.Имя);
                catalog.AddParameter(FormParams.FormParams.Shared.accountantLastName, accountantFioParts.Фамилия);
                catalog.AddParameter(FormParams.FormParams.Shared.accountantPatronymic, accountantFioParts.Отчество);
            }            
        }

        /// <summary>
        ///  Положить должность и разобрать фио руководителя в параметры формы
        /// </summary>
        private void AddCeoInfo(IConnection connection, IParamsCatalog<object> catalog)
        {
            // The CEO post is always added, even when it is null or empty. The name parts are
            // added only when CeoName is not blank.
            catalog.AddParameter(FormParams.FormParams.Shared.ceoPost, connection.Company.CeoPosition);            
            if (connection.Company.CeoName.IsNotNullEmptyOrWhiteSpace())
            {
                var personFioParts = new FioEntity(connection.Company.CeoName);
                catalog.AddParameter(FormParams.FormParams.Shared.ceoFirstName, personFioParts.Имя);
                catalog.AddParameter(FormParams.FormParams.Shared.ceoLastName, personFioParts.Фамилия);
                catalog.AddParameter(FormParams.FormParams.Shared.ceoPatronymic, personFioParts.Отчество);
            }
        }

        /// <summary>
        /// Supplies the product version used in AddProgrammInfo.
        /// </summary>
        private readonly LANBEREL.Repository.IVariableResources _varResources;
        private readonly IReportingPeriodSet _reportingPeriodSet;
        private ISearchParamService _searchParams;        
        /// <summary>
        /// Used only to request the KPP in AddKpp.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// The unit-of-work service and the DAL facade work together only for the daily document
        /// count in the second overload.
        /// </summary>
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
    }
}
