using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Which exchanges a PFR department takes. The project holds no table of per-department
    /// exchange settings, so every department takes every exchange; the department for an
    /// exchange is the connection's main department, else its additional one.
    /// </summary>
    public class ExchangesSettingsService : IExchangesSettingsService
    {
        public bool IsAllowExchange(IPFRDepartment department, ExchangeType exchangeType, PFRLetterKind? letterKind = null)
        {
            return department != null;
        }

        public bool IsAllowSendingToAnyDepartment(IPFRDepartment department, ExchangeType exchangeType, PFRLetterKind? letterKind = null)
        {
            return department != null;
        }

        public IPFRDepartment GetDepartmentForExchange(IConnection connection, ExchangeType exchangeType, bool isEVD)
        {
            return connection.MainPfrDepartment ?? connection.AdditionalPfrDepartment;
        }
    }
}
