using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions;
namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы ивента запроса информации о пакетах представителя
    /// </summary>
    public class RequestRepresentativePackagesInfoArg
    {
        /// <summary>
        /// Представитель
        /// </summary>
        public ICompany RepresentativeCompany { get; set; }

        /// <summary>
        /// Кол-во отправленных пакетов
        /// </summary>
        public int CountSendedPackages { get; set; }

        /// <summary>
        /// Кол-во доступных пакетов
        /// </summary>
        public int CountPaidPackages { get; set; }

        /// <summary>
        /// Количество оставшихся пакетов
        /// </summary>
        public int CountRemainingPackages { get { return CountPaidPackages - CountSendedPackages; } }

        /// <summary>
        /// Признак, были ли ошибки при загрузке информации о количестве пакетов
        /// </summary>
        public bool IsError { get { return !ErrorMessage.IsNullEmptyOrWhiteSpace(); } }

        /// <summary>
        /// Текст ошибки загрузки информации о количестве пакетов
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
