namespace LANBEREL.Repository.DAL.Entities
{
    /// <summary>
    /// Базовая модель для адреса
    /// </summary>
    public abstract class BaseAddressEntity : IBaseAddress
    {
        /// <summary>
        /// Страна.
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// Регион.
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// Район
        /// </summary>
        public string District { get; set; }
        /// <summary>
        /// Город.
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// Населённый пункт.
        /// </summary>
        public string InhabitedLocality { get; set; }
        /// <summary>
        /// Улица.
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// Почтовый индекс.
        /// </summary>
        public string Postcode { get; set; }
        /// <summary>
        /// Дом.
        /// </summary>
        public string House { get; set; }
        /// <summary>
        /// Корпус.
        /// </summary>
        public string Housing { get; set; }
        /// <summary>
        /// Код по КЛАДР.
        /// </summary>
        public string KladrCode { get; set; }
        /// <summary>
        /// Планировочная структура.
        /// </summary>
        public string PlanningStructure { get; set; }
        /// <summary>
        /// Объект IBaseAddress считается равным, если равны его страна, регион, район, город, улица, дом, корпус, индекс и планировочная структура.
        /// </summary>
        /// <param name="obj">Объект класса IBaseAddress с которым производится сравнение.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any IBaseAddress implementation can compare equal, not only a derived entity. Null
            // or an object of another type gives false.
            var hs = obj as IBaseAddress;
            // Strings are compared with ==, so case matters and null matches only null.
            // InhabitedLocality and KladrCode are not compared, so addresses differing only in
            // them are equal.
            return hs != null && City == hs.City &&
                Country == hs.Country && District == hs.District &&
                House == hs.House && Housing == hs.Housing &&
                Postcode == hs.Postcode && Region == hs.Region &&
                Street == hs.Street && PlanningStructure == hs.PlanningStructure;
        }
    }
}
