using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис взаимодействия с таблицей настроек отправки
    /// </summary>
    public interface IExchangesSettingsService
    {
        /// <summary>
        /// Проверка, нужно ли отсылать <paramref name="exchangeType"/> от текущего подразделения <paramref name="department"/> 
        /// </summary>
        /// <param name="department">Подразделение, являющегося "источником"</param>
        /// <param name="exchangeType">Тип обмена</param>
        /// <param name="letterKind">Тип письма</param>
        bool IsAllowExchange(IPFRDepartment department, ExchangeType exchangeType, PFRLetterKind? letterKind = null);

        /// <summary>
        /// Разрешено ли отправлять указанный тип обмена от текущего подразделения в любое другое
        /// </summary>
        /// <param name="department">Подразделение, являющегося "источником"</param>
        /// <param name="exchangeType">Тип обмена</param>
        /// <param name="letterKind">Тип письма</param>
        bool IsAllowSendingToAnyDepartment(IPFRDepartment department, ExchangeType exchangeType, PFRLetterKind? letterKind = null);

        /// <summary>
        /// Получить код подразделения-получателя
        /// </summary>
        IPFRDepartment GetDepartmentForExchange(
            IConnection connection,
            ExchangeType exchangeType,
            bool isEVD);
    }
}
