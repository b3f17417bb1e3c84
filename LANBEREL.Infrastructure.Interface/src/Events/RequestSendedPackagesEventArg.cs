using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы ивента запроса количества отправленных пакетов
    /// </summary>
    public class RequestSendedPackagesEventArg
    {
        /// <summary>
        /// Головная организация (вычисляется из организации представителя)
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Кол-во отправленных пакетов
        /// </summary>
        public long SendedCount { get; set; }
    }
}
