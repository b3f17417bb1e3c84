using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
    /// <summary>
    /// Тип задачи синхронизации
    /// </summary>
    public enum SyncTaskType
    {
        /// <summary>
        /// Актуализация состояний входящих и исходящих ДО на сервере
        /// </summary>
        [StringValue("Актуализация состояний ДО на сервере")]
        UpdateExchangesOnServer = 1,
        UpdateConnection
    }
}
