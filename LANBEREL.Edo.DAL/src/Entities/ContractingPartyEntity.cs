using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Repository.EDO;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Contractor with routes, contacts and lazily loaded licences.
    /// </summary>
    internal class ContractingPartyEntity : BaseEntity, IContractingParty
    {
        protected readonly ICollection<IContractorRoute> _routes;
        protected readonly Func<List<IContractorLicense>> _licensesAccessor;
        protected List<IContractorLicense> _licenses;

        public ContractingPartyEntity(Func<IEnumerable<IContractorLicense>> getLicensesFunc)
            : base()
        {
            _routes = new List<IContractorRoute>();
            PhoneNumbers = new List<IPhoneNumberWithNote>();
            Representatives = new List<IRepresentative>();

            // Licences load on first access only; after that the cached list is used and edited in
            // place.
            _licensesAccessor = () =>
            {
                if (_licenses == null)
                {
                    // ToList copies the loaded sequence, so later adds and removes touch only this
                    // list, not the source.
                    _licenses = getLicensesFunc().ToList();
                }

                return _licenses;
            };
        }

        /// <summary>
        /// Адрес электронной почты контрагента
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Идентификатор абонента контрагента
        /// </summary>
        public string AbonentIdentifier { get; set; }
        /// <summary>
        /// Удалён
        /// </summary>
        public bool Archived { get; set; }

        /// <summary>
        /// Заполняет необходимые данные из настроек абонента
        /// </summary>
        /// <param name="settings"> Данные, полученные из TechStack</param>
        public void FillFromSettings(AbonentSettingsDto settings)
        {
            AbonentIdentifier = settings.Code;
            Email = settings.Email;

            //Устанавливает данные из ключей в системное хранилище, что бы можно было посмотреть полную цепочку что бы убедиться что ключ нам подходит.
            new X509Certificate2(settings.CertData).InstallToAll("AddressBook");

            if (LegalInfo.IsNull()) LegalInfo = new LegalInfoEntity();

            // A 10-digit INN marks a legal entity and any other length an individual; for example
            // "7701234567" gives Legal.
            LegalInfo.PartyLawType = settings.Inn.Length == 10 ? LawType.Legal : LawType.Individual;
            LegalInfo.Ogrn = settings.Ogrn;
            LegalInfo.Inn = settings.Inn;
            LegalInfo.Kpp = settings.Kpp;

            LegalInfo.OrganizationName = settings.OrgName;
            LegalInfo.FirstName = settings.FirstName;
            LegalInfo.LastName = settings.LastName;
            LegalInfo.MiddleName = settings.MiddleName;

            // The address is created if missing and then overwritten field by field; Country and
            // ForeignAddress are left as they were.
            if (JuridicalAddress.IsNull()) JuridicalAddress = new AddressEntity();

            JuridicalAddress.Region = settings.Address.RegionCode;
            JuridicalAddress.Area = settings.Address.Raion;
            JuridicalAddress.City = settings.Address.Gorod;
            JuridicalAddress.InhabitedLocality = settings.Address.NaselPunkt;
            JuridicalAddress.Index = settings.Address.PostCode;
            JuridicalAddress.Street = settings.Address.Street;
            JuridicalAddress.Apartment = settings.Address.Kvartira;
            JuridicalAddress.Home = settings.Address.Dom;
            JuridicalAddress.Housing = settings.Address.Korpus;
        }

        /// <summary>
        /// Юридическая информация контрагента
        /// </summary>
        public ILegalInfo LegalInfo { get; set; }
        /// <summary>
        /// Установить данные для юридического лица
        /// </summary>
        /// <param name="Inn">ИНН</param>
        /// <param name="OrganisationName">Наименование организации</param>
        /// <param name="Kpp">КПП</param>
        /// <param name="Ogrn">ОГРН</param>
        public void SetLegal(string Inn, string OrganisationName, string Kpp, string Ogrn)
        {
            if (LegalInfo.IsNull()) LegalInfo = new LegalInfoEntity();

            LegalInfo.PartyLawType = LawType.Legal;
            LegalInfo.Inn = Inn;
            LegalInfo.Kpp = Kpp;
            LegalInfo.OrganizationName = OrganisationName;
            LegalInfo.Ogrn = Ogrn;
            // Switching to a legal entity clears the personal name fields so no stale individual
            // data remains.
            LegalInfo.FirstName = LegalInfo.LastName = LegalInfo.MiddleName = null;
        }
        /// <summary>
        /// Установить данные для физического лица
        /// </summary>
        /// <param name="Inn">ИНН</param>
        /// <param name="FirstName">Имя</param>
        /// <param name="LastName">Фамилия</param>
        /// <param name="MiddleName">Отчество</param>
        /// <param name="Ogrn">ОГРНИП</param>
        public void SetIndividual(string Inn, string FirstName, string LastName, string MiddleName, string Ogrn)
        {
            if (LegalInfo.IsNull()) LegalInfo = new LegalInfoEntity();

            LegalInfo.PartyLawType = LawType.Individual;
            LegalInfo.Inn = Inn;
            LegalInfo.FirstName = FirstName;
            LegalInfo.LastName = LastName;
            LegalInfo.MiddleName = MiddleName;
            LegalInfo.Ogrn = Ogrn;
            // Switching to an individual clears KPP and organization name.
            LegalInfo.Kpp = LegalInfo.OrganizationName = null;
        }

        /// <summary>
        /// Маршруты
        /// </summary>
        public IEnumerable<IContractorRoute> Routes
        {
            get { return _routes; }
        }

        /// <summary>
        /// Добавляет маршрут контрагента
        /// </summary>
        /// <param name="connectionIdentifier">Идентификатор абонента</param>
        /// <param name="state">Состояние маршрута</param>
        public void AddRoute(Guid connectionIdentifier, ContractorRouteState state)
        {
            // At most one route per connection is allowed; a duplicate throws instead of replacing
            // the existing route.
            if (_routes.Any(r => r.ConnectionIdentifier == connectionIdentifier))
                throw new Exception(string.Format("У контрагента {0} уже есть маршрут для абонента {1}",
                    AbonentIdentifier, connectionIdentifier));

            _routes.Add(new ContractorRoute(connectionIdentifier, state));
        }

        /// <summary>
        /// Удаляет маршрут контрагента
        /// </summary>
        /// <param name="connectionIdentifier">Идентификатор абонента</param>
        public void RemoveRoute(Guid connectionIdentifier)
        {
            var route = _routes.FirstOrDefault(r => r.ConnectionIdentifier == connectionIdentifier);

            // Removing a route that does not exist does nothing.
            if (route != null)
                _routes.Remove(route);
        }

        /// <summary>
        /// Список телефонов контрагента
        /// </summary>
        public IList<IPhoneNumberWithNote> PhoneNumbers { get; set; }
        /// <summary>
        /// Сайт контрагента
        /// </summary>
        public string Site { get; set; }
        /// <summary>
        /// Юридический адрес контрагента
        /// </summary>
        public IAddress JuridicalAddress { get; set; }
        /// <summary>
        /// Фактический адрес контрагента
        /// </summary>
        public IAddress RealAddress { get; set; }
        /// <summary>
        /// Список представителей контрагента
        /// </summary>
        public IList<IRepresentative> Representatives { get; set; }
        /// <summary>
        /// Группа контрагента
        /// </summary>
        public IContractorGroup ContractorGroup { get; set; }
        /// <summary>
        /// Импортер
        /// </summary>
        public bool IsImporter { get; set; }
        /// <summary>
        /// Поставщик
        /// </summary>
        public bool IsProvider { get; set; }

        /// <summary>
        /// Список лицензий для международных поставщиков
        /// </summary>
        public IEnumerable<IContractorLicense> Licenses
        {
            get 
            { 
                return _licensesAccessor(); 
            }
        }

        /// <summary>
        /// Добавить лицензию
        /// </summary>
        /// <returns></returns>
        public IContractorLicense AddLicense(string serialNumber)
        {
            // The new licence gets its own Identifier, which RemoveLicense later matches on.
            var newLicense = new ContractorLicenseEntity
            {
                Identifier = Guid.NewGuid(),
                SerialNumber = serialNumber,
            };

            // Going through the accessor forces the licences to load first, so the new one is
            // added to the full list.
            _licensesAccessor().Add(newLicense);

            return newLicense;
        }

        /// <summary>
        /// Удалить лицензию
        /// </summary>
        /// <param name="license"></param>
        public void RemoveLicense(IContractorLicense license)
        {
            // Matches by Identifier, so every entry with that identifier is removed. This call
            // also forces the licences to load.
            _licensesAccessor().RemoveAll(l => l.Identifier == license.Identifier);
        }

        /// <summary>
        /// Были ли изменены лицензии
        /// </summary>
        public bool IsLicensesChanged
        {
            get
            {
                // True once the licences have been loaded, even by a read alone. It marks that
                // they were touched, not that their contents changed.
                return _licenses != null;
            }
        }
    }
}
