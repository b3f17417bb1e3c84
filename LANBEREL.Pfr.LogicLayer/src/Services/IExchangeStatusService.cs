using System;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис интеграции с 1С
    /// </summary>
    public interface IExchangeStatusService
    {
        /// <summary>
        /// Выполняет отправку статуса просмотра документа
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="isViewed"></param>
        void SendStatusViewed(Guid identifier, bool isViewed);
    }
}
