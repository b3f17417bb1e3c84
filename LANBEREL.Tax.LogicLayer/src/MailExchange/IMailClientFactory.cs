using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.MailExchange
{
    /// <summary>
    /// Фабрика почтовых клиентов.
    /// </summary>
    public interface IMailClientFactory
    {        
        /// <summary>
        /// Создать WCF клиент обмена сообщениями с :SOS почтовой службой.
        /// </summary>
        /// <param name="connection">Данные о соединении.</param>
        /// <param name="mode">Режим клиента.</param>
        IMailClient CreateWcfClient(IConnection connection, MailExchangeMode mode);

    }
}
