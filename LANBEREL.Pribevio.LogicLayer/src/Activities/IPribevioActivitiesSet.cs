namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    using System;
    using System.Collections.Generic;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Enums;

    using IDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;

    /// <summary>
    /// Множество методов для получения асинхронных методов
    /// </summary>
    public interface IPribevioActivitiesSet
    {
        /// <summary>
        /// Получить активность для синхронизации отчетности (отправка и прием)
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        IActivity GetReportingReceiveSendSyncActivity(IConnection connection);

        /// <summary>
        /// Получить активность для синхронизации параметров компании с сервером
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        IActivity GetCompanyParametersSyncActivity(IConnection connection);

        /// <summary>
        /// Опрос новых отправленнх отчетов обо всех компаниях
        /// </summary>
        /// <returns></returns>
        IForCompanyActivity GetReportingReceiveSyncActivity();

        /// <summary>
        /// Отправка новых отчетов обо всех компаниях
        /// </summary>
        /// <returns></returns>
        IForCompanyActivity GetReportingSendSyncActivity();

        /// <summary>
        /// Получить активность, выполняемую в фоновом режиме для всех компаний
        /// </summary>
        /// <returns></returns>
        IActivity GetBackgroundSyncAndMailActivity();

        /// <summary>
        /// Получить активность для отправки документа
        /// </summary>
        /// <param name="doc">Документ для отправки</param>
        /// <param name="connection">Подключение для отправки документа</param>
        /// <returns></returns>
        IDocumentSendActivity GetSendActivity(IDocument doc, IConnection connection);

        /// <summary>
        /// Получить активность, выполняемую в фоновом режиме для почты (проверка новых сообщений)
        /// </summary>
        /// <returns></returns>
        IActivity GetMailBackgroundActivity();

        /// <summary>
        /// Получить активность для отправки и приема почтовых сообщений
        /// </summary>
        /// <param name="isBackground"></param>
        /// <returns></returns>
        IForCompanyActivity GetMailReceiveAndSendActivity(bool isBackground = false);

        /// <summary>
        /// Получить активность для обновления набора данных организации
        /// </summary>
        /// <returns></returns>
        IForCompanyActivity GetNameMemberActivity();

        /// <summary>
        /// Получить активность для просмотра документа
        /// </summary>
        /// <param name="doc">Документ для просмотра</param>
        /// <returns></returns>
        IDocumentViewActivity GetViewActivity(IDocument doc);

        /// <summary>
        /// Получить активность для удаления документа
        /// </summary>
        /// <param name="doc">Документ для удаления</param>
        /// <param name="connection">Текущее подключение</param>
        /// <returns></returns>
        IActivity GetRemoveActivity(IDocument doc, IConnection connection);

        /// <summary>
        /// Получить активность для проверки документа
        /// </summary>
        /// <param name="doc">Документ для проверки</param>
        /// <param name="useAdvancedErrorReporting">true для открытия ошибок в списке просмотра сообщений</param>
        /// <returns></returns>
        IDocumentCheckActivity GetCheckActivity(IDocument doc, bool useAdvancedErrorReporting);

        /// <summary>
        /// Операция возвращает активность для копирования исходящих подписанных документов
        /// </summary>
        /// <param name="documents">коллекция документов для копирования</param>
        /// <param name="connection">подлючение</param>
        /// <param name="saveAfterCopy">сохранить подключение после копирования</param>
        /// <returns></returns>
        ICopyDocumentsActivity GetCopyDocumentsActivity(IEnumerable<IDocument> documents, IConnection connection, bool saveAfterCopy = false);

        /// <summary>
        /// Операция возвращает активность для проверки можно ли запустить импорт документов
        /// </summary>
        /// <param name="chooseConnectionFunc">Метод выбора используемого подключения при множественных проверках</param>
        /// <returns></returns>
        ICanDocImportActivity<string> GetCanDocImportActivity(Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc);

        /// <summary>
        /// Операция возвращает активность для формирования запроса на больничный лист в ФСС
        /// </summary>
        /// <param name="connection">Текущее подключение</param>
        /// <param name="snils">СНИЛС работника</param>
        /// <param name="disabiltySheetNumber">Номер больничного листа</param>
        /// <returns></returns>
        IActivity GetRequestDisabiltySheetActivity(IConnection connection, string snils, string disabiltySheetNumber);

        /// <summary>
        /// Операция возвращает активность для отправки выбранных бюлетений в ФСС
        /// </summary>
        /// <param name="disabiltySheets">Список бюлетеней для отправки</param>
        /// <returns></returns>
        IActivity GetSendDisabiltySheetsActivity(IEnumerable<IDisabiltySheet> disabiltySheets);

        /// <summary>
        /// Операция возвращает активность для открытия бюлетеня ELN
        /// </summary>
        /// <param name="filePaths">Набор путей до файлов ELN</param>
        /// <param name="chooseConnectionFunc">Метод выбора подключения из списка имеющихся</param>
        /// <param name="showConfirmFunc">Метод вывода диалога с сообщением</param>
        /// <returns></returns>
        IActivity GetImportDisabiltySheetActivity(string[] filePaths, Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc, Func<string, bool> showConfirmFunc);

        /// <summary>
        /// Операция возвращает активность для сохранение бюллетеней в ФСС формата ELN
        /// </summary>
        /// <param name="disabiltySheets">Набор бюллетеней</param>
        /// <param name="filePath">Путь до файла ELN</param>
        /// <returns></returns>
        IActivity GetExportDisabiltySheetActivity(IEnumerable<IDisabiltySheet> disabiltySheets, string filePath);

        /// <summary>
        /// Операция возвращает активность для импорта данных о работниках из бюлетеней ФСС
        /// </summary>
        /// <param name="disabiltySheets">Набор бюлетеней для импорта данных о работниках</param>
        /// <returns></returns>
        IActivity GetDisabiltySheetImportOfWorkersActivity(IEnumerable<IDisabiltySheet> disabiltySheets);

        /// <summary>
        /// Операция возвращает активность для запроса СЭДО сообщений в ФСС
        /// </summary>
        /// <returns></returns>
        IForCompanyActivity GetRequestSedoMessagesActivity();

        /// <summary>
        /// Операция возвращает активность для формирования и отпрвки подтверждения о просмотре сообщений СЭДО
        /// </summary>
        /// <param name="connection">Текущее подключение</param>
        /// <param name="doc">Просмотренный документ</param>
        /// <returns></returns>
        IActivity GetSendConfirmMessageReadActivity(IConnection connection, IDocument doc);

        /// <summary>
        /// Операция возвращает активность для обработчика элемента очереди
        /// </summary>
        /// <param name="item">Текущий элемнт очереди</param>
        /// <returns></returns>
        IActivity GetProcessItemActivity(IProcessingQueueItem item);

        /// <summary>
        /// Получить активность для обновления представленных организаций
        /// </summary>
        /// <returns></returns>
        IForCompanyActivity GetUpdateRepresentedActivity();

        /// <summary>
        /// Операция возвращает активность для обновления параметра ФСС ForPOST
        /// </summary>
        /// <param name="mode">Режим обновления</param>
        /// <returns></returns>
        IUpdateActivity GetUpdatePostServerActivity(UpdateMode mode);

        /// <summary>
        /// Операция возвращает активность для обновления параметров ФСС для внутренней работы
        /// </summary>
        /// <param name="mode">Режим обновления</param>
        /// <returns></returns>
        IUpdateActivity GetUpdatePribevioCertificateActivity(UpdateMode mode);

        /// <summary>
        /// Операция возвращает активность для импорта подключений ФСС
        /// </summary>
        /// <returns></returns>
        IPribevioConnectionImportActivity GetPribevioConnectionImportActivity();

        /// <summary>
        /// Операция возвращает активность для миграции базы из другой программы
        /// </summary>
        /// <returns></returns>
        IExternalMigrationActivity GetExternalMigrateActivity();

        /// <summary>
        /// Операция возвращает активность для удаления данных организации
        /// </summary>
        /// <returns></returns>
        IForCompanyActivity GetRemoveCompanyDataActivity();

        /// <summary>
        /// Операция возвращает активность для выполнения привязки работников к реестровым документам
        /// </summary>
        /// <param name="docs">Для каких документов выполнить привязку работников</param>
        /// <param name="company">Компания-обработчик</param>
        /// <returns></returns>
        IActivity GetBindRegistryToWorkersActivity(IEnumerable<IDocument> docs, ICompany company);
    }
}
