using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис информации об интеграции с 1С
    /// </summary>
    public interface IEtcStatusService
    {
        /// <summary>
        /// Проверяет есть ли синхронизация с 1С
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        bool HasConnectEtc(IConnection connection);
    }
}
