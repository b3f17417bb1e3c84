namespace TORDALOR.Repository.EDO
{
    /// <summary>
    /// Настройки абонента ЭДО, полученные с сервера: код и адрес для обмена, сертификат и реквизиты
    /// </summary>
    public class AbonentSettingsDto
    {
        /// <summary>
        /// Идентификатор абонента в системе обмена
        /// </summary>
        public string Code { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Сертификат абонента (DER)
        /// </summary>
        public byte[] CertData { get; set; }

        public string Inn { get; set; }

        public string Kpp { get; set; }

        public string Ogrn { get; set; }

        public string OrgName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public AbonentAddressDto Address { get; set; }
    }

    /// <summary>
    /// Адрес абонента ЭДО
    /// </summary>
    public class AbonentAddressDto
    {
        public string PostCode { get; set; }

        public string RegionCode { get; set; }

        public string Raion { get; set; }

        public string Gorod { get; set; }

        public string NaselPunkt { get; set; }

        public string Street { get; set; }

        public string Dom { get; set; }

        public string Korpus { get; set; }

        public string Kvartira { get; set; }
    }
}
