namespace LANBEREL.Repository
{
    /// <summary>
    /// Адрес организации в том виде, в каком его вернул сервис (части адреса строками).
    /// </summary>
    public class AddressInfo
    {
        public string Postcode { get; set; }

        public string RegionCode { get; set; }

        public string Region { get; set; }

        public string District { get; set; }

        public string City { get; set; }

        public string Locality { get; set; }

        public string Street { get; set; }

        public string House { get; set; }

        public string Housing { get; set; }

        public string Office { get; set; }
    }
}
