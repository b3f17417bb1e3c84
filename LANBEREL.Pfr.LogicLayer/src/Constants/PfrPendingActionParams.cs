namespace LANBEREL.Pfr.LogicLayer.Constants
{
    /// <summary>
    /// Names of pending actions run by the pension module.
    /// </summary>
    public class PfrPendingActionParams
    {
        /// <summary>
        /// Обновление периода, года и корректировки операций
        /// </summary>
        public const string PfrUpdateYearPeriodCorrection = "PfrUpdateYearPeriodCorrection";

        /// <summary>
        /// Обновляет отправки на синхронизационном ТК
        /// </summary>
        public const string PfrUpdateExchangesOnSyncServer = "PfrUpdateExchangesOnSyncServer";

        /// <summary>
        /// Обновляет версию СЗВ-М
        /// </summary>
        public const string PfrUpdateSzvMVersion = "PfrUpdateSzvMVersion";
    }
}
