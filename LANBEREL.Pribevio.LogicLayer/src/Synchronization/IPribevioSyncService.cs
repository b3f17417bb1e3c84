namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    using System;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Интерфейс для работы с сервисом синхронизации ФСС
    /// </summary>
    public interface IPribevioSyncService : IModuleSyncService
    {
        /// <summary>
        /// Операция выполняет подключение на сервере, по выбранному (добавленному с помощью генерации) из списка подключениий
        /// </summary>
        /// <param name="connection">Выбранное подключение</param>
        /// <param name="progress">Объект прогресса к которому привязываются рабочие процессы операции</param>
        /// <param name="showView">Объект представления с типизованным параметром</param>
        void GetConnectionFromServer(IConnection connection, IProgressReport progress, Action<object> showView);

        /// <summary>
        /// Операция выполняет создание подключения и синхронизацию с сервером
        /// </summary>
        /// <param name="company">организация, в которой выполняется создание подключения</param>
        /// <param name="connection">Добавляемое подключение (генерированный ключ)</param>
        void SetNewConnectionToServer(ICompany company, IConnection connection);

        /// <summary>
        /// Метод выполняет отправку отчетности
        /// </summary>
        /// <param name="connection">Проверяемое подключение</param>
        /// <param name="progress">визуализация прогресса</param>
        /// <param name="isHalted">Приостановка работы</param>
        void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        /// <summary>
        /// Метод выполняет получение отчетности
        /// </summary>
        /// <param name="connection">Проверяемое подключение</param>
        /// <param name="progress">визуализация прогресса</param>
        /// <param name="isHalted">Приостановка работы</param>
        void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        /// <summary>
        /// Метод выполняет одновременную отправку и обработку полчуения отчетности
        /// </summary>
        /// <param name="connection">Проверяемое подключение</param>
        /// <param name="progress">визуализация прогресса</param>
        /// <param name="isHalted">Приостановка работы</param>
        void ReceiveAndSendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);
    }
}
