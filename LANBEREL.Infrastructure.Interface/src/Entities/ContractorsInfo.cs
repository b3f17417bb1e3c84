using LANBEREL.Utility.Xml;
using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Информация об абоненте.
    /// </summary>
    public class ContractorsInfo : IContractorInfo
    {
        /// <summary>
        /// Инн.
        /// </summary>
        public string INN { get; set; }

        /// <summary>
        /// Кпп.
        /// </summary>
        public string KPP { get; set; }

        /// <summary>
        /// Organization name, with no documentation of its own.
        /// </summary>
        public string OrganizationName { get; set; }

        public string Ogrn { get; set; }

        /// <summary>
        ///  Имя
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        ///  Фамилия
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        ///  Отчество
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Признак що нужно показывать как ЮЛ/ИП(юл)
        /// </summary>
        public bool IsJuridical { get; set; }

        ///<summary>
        /// БИК
        ///</summary>
        public string BIK { get; set; }

        ///<summary>
        /// Название банка
        ///</summary>
        public string BankName { get; set; }

        ///<summary>
        /// Лицевой счет
        ///</summary>
        public string Account { get; set; }

        ///<summary>
        /// Корреспондентский счет
        ///</summary>
        public string KorrAccount { get; set; }

        /// <summary>
        /// Address kind; which of the address fields below are meant to be filled depends on it.
        /// </summary>
        public AddressType AddressType { get; set; }

        ///<summary>
        /// Индекс
        ///</summary>
        public string Index { get; set; }

        ///<summary>
        /// Регион
        ///</summary>
        public string Region { get; set; }

        ///<summary>
        /// Район
        ///</summary>
        public string Area { get; set; }

        ///<summary>
        /// Город
        ///</summary>
        public string City { get; set; }

        ///<summary>
        /// Населённый пункт
        ///</summary>
        public string InhabitedLocality { get; set; }

        ///<summary>
        /// Улица
        ///</summary>
        public string Street { get; set; }

        ///<summary>
        /// Дом (Номер дома)
        ///</summary>
        public string Home { get; set; }

        ///<summary>
        /// Строение (Корпус)
        ///</summary>
        public string Housing { get; set; }

        ///<summary>
        /// Квартира
        ///</summary>
        public string Apartment { get; set; }

        ///<summary>
        /// Страна
        ///</summary>
        public string Country { get; set; }

        ///<summary>
        /// Иностранный адрес
        ///</summary>
        public string ForeignAddress { get; set; }

        /// <summary>
        /// Признак что абонент архивирован
        /// </summary>
        public bool Archived { get; set; }

        /// <summary>
        /// Номера телефонов.
        /// </summary>
        public IEnumerable<string> PhoneNumbers { get; set; }

        /// <summary>
        /// Адрес электронной почты.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Код окпо
        /// </summary>
        public string OKPO { get; set; }

        /// <summary>
        /// Является ли абонент импортером.
        /// </summary>
        public bool IsImporter { get; set; }

        /// <summary>
        /// Является ли абонент поставщиком.
        /// </summary>
        public bool IsProvider { get; set; }

        /// <summary>
        /// ОКТМО НО
        /// </summary>
        public string OKTMO { get; set; }

        /// <summary>
        /// Код абонента.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Contractor identifier, left as Guid.Empty unless it is set.
        /// </summary>
        public Guid Identifier { get; set; }

        /// <summary>
        /// Лицензии абонента.
        /// </summary>
        public IEnumerable<ContractorLicenseInfo> Licenses { get; set; }
    }
}
