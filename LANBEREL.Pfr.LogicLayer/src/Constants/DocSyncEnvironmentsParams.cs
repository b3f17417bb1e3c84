namespace LANBEREL.Pfr.LogicLayer.Constants
{
    /// <summary>
    /// Only constants; the private constructor prevents instances.
    /// </summary>
    sealed class DocSyncEnvironmentsParams
    {
        private DocSyncEnvironmentsParams() { }

        /// <summary>
        /// Обработчик отправки запросов о необходимости отправки в ПФР других входящих в пакет док-в
        /// </summary>
        public const string Rsv1NeedSyncCountWorker = "pfr:Rsv1NeedSyncCountWorker";
    }
}
