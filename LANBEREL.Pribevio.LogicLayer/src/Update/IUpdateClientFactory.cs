namespace LANBEREL.Pribevio.LogicLayer.Update
{
    using LANBEREL.Repository.Enums;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Фабрика для получения клиента обновления
    /// </summary>
    public interface IUpdateClientFactory
    {
        /// <summary>
        /// Операция возвращает клиентское подключение для обновления
        /// </summary>
        /// <param name="updateMode">Режим обновления</param>
        /// <param name="progressNotifier">Объект для уведомления о прогрессе</param>
        /// <returns>Клиент для обновления</returns>
        IUpdatePribevioClient GetUpdateClient(UpdateMode updateMode, IProgressReport progressNotifier);
    }
}
