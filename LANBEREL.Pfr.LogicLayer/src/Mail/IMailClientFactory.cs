using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Mail
{
    /// <summary>
    /// Фабрика клиентов обмена сообщениями
    /// </summary>
    public interface IMailClientFactory
    {
        /// <summary>
        /// Создать клиента обмена сообщениями
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        IMailClient CreateMailClient(IConnection con);
    }
}
