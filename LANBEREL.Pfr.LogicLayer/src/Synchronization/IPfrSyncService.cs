using System;
using System.Diagnostics.CodeAnalysis;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// ПСО ПФР
    /// </summary>
    public interface IPfrSyncService : IModuleSyncService
    {
        /// <summary>
        /// Принять обмены с сервера
        /// </summary>
        void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        /// <summary>
        /// Отправить и принять обмены на сервер
        /// </summary>
        void SendReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        /// <summary>
        /// Отправить обмены на сервер
        /// </summary>
        void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        /// <summary>
        /// Получить подключение с сервера
        /// </summary>
        void GetConnectionFromServer(IConnection connection, IProgressReport progress, Action<object> showView);

        /// <summary>
        /// Разрешено ли сохранение подключения
        /// </summary>
        bool IsSaveConnectionAllow(IConnection connection);

        /// <summary>
        /// Создать подключение на сервере
        /// </summary>
        void SetNewConnectionToServer(LANBEREL.Infrastructure.DAL.Entities.ICompany company, IConnection connection);
    }
}
