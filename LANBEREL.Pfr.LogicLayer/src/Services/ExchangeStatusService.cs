// Stand-in for the integration with the outside accounting program (1C): that program is not
// present here, so the viewed status has nowhere to be sent.
using System;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Отправка статуса просмотра документа в 1С (замена: внешней программы нет).
    /// </summary>
    public class ExchangeStatusService : IExchangeStatusService
    {
        public void SendStatusViewed(Guid identifier, bool isViewed)
        {
        }
    }
}
