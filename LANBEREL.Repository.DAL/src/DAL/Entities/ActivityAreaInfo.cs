namespace LANBEREL.Repository.DAL.Entities
{
    /// <summary>
    /// Описывает специальную область деятельности
    /// </summary>
    public class ActivityAreaInfo : IActivityAreaInfo
    {
        /// <summary>
        /// Поле "Наименование"
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Поле "КПП"
        /// </summary>
        public string Kpp { get; set; }
        /// <summary>
        /// Адрес
        /// </summary>
        public IBaseAddress Address { get; set; }
    }
}
