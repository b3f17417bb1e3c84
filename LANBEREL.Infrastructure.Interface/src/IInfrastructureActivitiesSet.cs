using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Intreface;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Фабрика активностей Infrastructure
    /// </summary>
    public interface IInfrastructureActivitiesSet
    {
        /// <summary>
        /// Создает новый объект активности получения параметров компании.
        /// </summary>
        IGetCompanyParametersActivity GetCompanyParametersActivity(X509Certificate2 certificate);

        /// <summary>
        /// Создает новый объект для обновления программы
        /// </summary>
        /// <param name="updateMode">Режим обновления (автоматический, в ручном, в ручном с автоматическими зависимостями)</param>
        /// <param name="useForceAppReboot">Необходимо ли производить принудительную перезагрузку при установке или работать силами самого обновления</param>
        /// <returns>Активность</returns>
        IUpdateActivity GetAppUpdateActivity(UpdateMode updateMode, bool useForceAppReboot = false);

        /// <summary>
        /// Создает новый объект для обновления доверенных удостоверяющих центров
        /// </summary>
        /// <param name="updateMode">Режим обновления (автоматический, в ручном, в ручном с автоматическими зависимостями)</param>
        /// <returns></returns>
        IUpdateActivity GetUpdateTrustCertificatesCentersActivity(UpdateMode updateMode);

        /// <summary>
        /// Создает новый объект для обновления аналитики доступности сервера с ведомостями
        /// </summary>
        /// <param name="updateMode">Режим обновления (автоматический, в ручном, в ручном с автоматическими зависимостями)</param>
        /// <returns></returns>
        IUpdateActivity GetUpdateAnalysisAvaibleActivity(UpdateMode updateMode);

        /// <summary>
        /// Создает новый объект для обновления аналитики доступности сервера с ведомостями для компании
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns></returns>
        IUpdateActivity GetUpdateAnalysisAvaibleActivityForCompany(ICompany company);

        /// <summary>
        /// Создает новый объект для обновления справочников
        /// </summary>
        /// <param name="updateMode">Режим обновления (автоматический, в ручном, в ручном с автоматическими зависимостями)</param>
        /// <returns></returns>
        IUpdateActivity GetUpdateDictionariesActivity(UpdateMode updateMode);


        /// <summary>
        /// Creates an activity that updates counters. It takes no company, so it applies to the
        /// whole application.
        /// </summary>
        IActivity GetUpdateCountersActivity();


        /// <summary>
        /// Creates an activity that checks for news. Like the counters activity, it takes no
        /// arguments, so each call sets up a separate run with nothing to configure.
        /// </summary>
        IActivity GetCheckNewsActivity();

        /// <summary>
        /// Создать активность для отправки письма в техподдержку
        /// </summary>
        /// <param name="inn">Инн (от текущей компании)</param>
        /// <param name="contact">Контакт</param>
        /// <param name="phone">Телефон</param>
        /// <param name="text">Текст письма</param>
        /// <param name="email">Email для обратной связи</param>
        /// <param name="attachmentsInfo">Информация о вложениях</param>
        /// <returns></returns>
        ILetterToSupportActivity GetLetterToSupportActivity(string inn, string contact, string phone, string text, string email, System.Collections.Generic.IEnumerable<System.IO.FileInfo> attachmentsInfo);

        /// <summary>
        /// Создать активность для создания журнала событий
        /// </summary>
        /// <param name="beginLog">Начало журнала</param>
        /// <param name="endLog">Конец журнала</param>
        /// <param name="pathToLogs">Путь к журналам событий</param>
        /// <returns></returns>
        ILogsToSupportActivity GetLogsToSupportActivity(DateTime beginLog, DateTime endLog, string pathToLogs);

        /// <summary>
        /// Создать активность для создания бэкапа
        /// </summary>
        /// <returns></returns>
        IActivity GetBackupActivity();

        /// <summary>
        /// Создать активность для применения бэкапа
        /// </summary>
        /// <param name="backupPath">Путь до резервной копии</param>
        /// <param name="runWithCheck">Запускать ли с проверкой возможности ресторинга</param>
        /// <returns></returns>
        IActivity GetRestoreBackupActivity(string backupPath, bool runWithCheck = true);

        /// <summary>
        /// Создать активность для проверки бэкапа
        /// </summary>
        /// <param name="backupPath">Путь до резервной копии</param>
        /// <param name="cleanTempFiles">Признак необходимости очистки временных файлов</param>
        /// <returns></returns>
        ICanRestoreActivity GetCanRestoreBackupActivity(string backupPath, bool cleanTempFiles = true);

        /// <summary>
        /// Создать активность для импорта компании
        /// </summary>
        /// <param name="importer">Импортер</param>
        /// <param name="cert">Сертификат сервера</param>
        /// <param name="importResultCallBack">Обработчик результатов импорта</param>
        /// <param name="createModalRegion">Создание диалогового окна</param>
        /// <returns></returns>
        IActivity GetCompanyImportActivity(ICompanyImporter importer, X509Certificate2 cert
            , Action<ImportCompanyStatus, CompositCompanyAndModulEventArgs> importResultCallBack, Func<string> createModalRegion);

        /// <summary>
        /// Создать активность для общего импорта
        /// </summary>
        /// <param name="files">Файлы для общего импорта</param>
        /// <returns></returns>
        ICommonImportActivity GetCommonImportActivity(System.Collections.Generic.IEnumerable<String> files);

        /// <summary>
        /// Создать активность для фонового импорта
        /// </summary>
        /// <returns></returns>
        IActivity GetBackgroundImportActivity();

        /// <summary>
        /// Создать активность для фоновой синхронизации с сервером корреспондентов и клиентских параметров
        /// </summary>
        /// <param name="showView">Открытие синхронизации</param>
        /// <param name="company">Компания</param>
        /// <returns></returns>
        IActivity GetSyncActivity(ICompany company, Action<object> showView);

        /// <summary>
        /// Создать активность для миграции
        /// </summary>
        /// <param name="company">Компания, для которой выполняется миграция ведомостей</param>
        /// <returns></returns>
        IActivity GetExternalMigrationActivity(ICompany company);

        /// <summary>
        /// Создать активность для удаления компании
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns></returns>
        IActivity GetRemoveCompanyActivity(ICompany company);

        /// <summary>
        /// Создать активность для проверки возможности удаления компании (определяет, были ли куплены ключи, если была хоть одна компания
        /// с купленными ключами, то возможности удаления не будет)
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns></returns>
        IActivity GetCheckExistPaidPackagesActivity(ICompany company);
    }
}
