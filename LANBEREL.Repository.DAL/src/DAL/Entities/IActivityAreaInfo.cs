namespace LANBEREL.Repository.DAL.Entities
{
    /// <summary>
    /// Описывает специальную область деятельности
    /// </summary>
    public interface IActivityAreaInfo
    {
        /// <summary>
        /// Поле "Наименование"
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Поле "КПП"
        /// </summary>
        string Kpp { get; set; }
        /// <summary>
        /// Адрес
        /// </summary>
        IBaseAddress Address { get; set; }
    }
}
