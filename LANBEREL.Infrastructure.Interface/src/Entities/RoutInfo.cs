namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Информация о маршруте.
    /// </summary>
    public class RoutInfo
    {
        /// <summary>
        /// Код ИФНС получателя.
        /// </summary>
        public string TaxCode { get; set; }

        /// <summary>
        /// КПП.
        /// </summary>
        public string Kpp { get; set; }
    }
}
