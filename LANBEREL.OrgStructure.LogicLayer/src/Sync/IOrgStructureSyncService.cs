using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
    /// <summary>
    /// Синхронизация структуры организации
    /// </summary>
    public interface IOrgStructureSyncService : IModuleSyncService
    {
    }
}
