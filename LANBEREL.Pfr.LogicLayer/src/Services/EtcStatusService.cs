// Stand-in for the integration with the outside accounting program (1C): that program is not
// present here, so no connection is synchronized with it.
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сведения об интеграции с 1С (замена: внешней программы нет).
    /// </summary>
    public class EtcStatusService : IEtcStatusService
    {
        public bool HasConnectEtc(IConnection connection)
        {
            return false;
        }
    }
}
