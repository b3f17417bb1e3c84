using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Интерфейс набора активностей для НО
    /// </summary>
    public interface ITaxActivitiesSet
    {
	    #region Отправка документов

	    /// <summary>
		/// Получить активность подписания и отправки документа по API.
		/// </summary>
		/// <param name="connection">Настройки подключения к НО.</param>
		/// <param name="documentsWithSign">Список анных об документах и подписывающих.</param>
		/// <param name="showConfirmFunc">Метод, подтверждающий выполнение операции</param>
		/// <returns>Активность.</returns>
		IDocumentSendActivity GetExpressSendActivity(IConnection connection,
			IList<IDocumentWithSign> documentsWithSign,
			Func<string, bool> showConfirmFunc);

		#endregion

	    #region Отправление почты

	    /// <summary>
        /// Получить активность отправки почты для всех компаний (для расписания)
        /// </summary>
        /// <returns></returns>
        IMailSendForCompanyActivity GetMailSendAllActivity();

        /// <summary>
        /// Получить активность обработки почты для всех компаний (для расписания)
        /// </summary>
        /// <returns></returns>
        IForCompanyActivity GetMailProcessAllActivity();

        /// <summary>
        /// Получить активность приема почты для всех компаний (для расписания)
        /// </summary>
        /// <returns></returns>
        IMailReceiveForCompanyActivity GetMailReceiveAllActivity();

        /// <summary>
        /// Получить активность синхронизации НО (для расписания)
        /// </summary>
        /// <returns>Активность</returns>
        IForCompanyActivity GetNameMemberActivity();

        /// <summary>
        /// Получить фоновую активность почты
        /// </summary>
        /// <returns>Активность</returns>
        IActivity GetMailBackgroundActivity(CompositePresentationEvent<IConnection> mailCompleteEvent);

        #endregion

        #region Отправка документа

        /// <summary>
        /// Получить активность отправки документа
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="connection">Настройки подключения к НО</param>
		/// <returns>Активность отправки.</returns>
        IActivity GetSendDocumentActivity(IDocument doc, IConnection connection);

        #endregion

        #region Импорт

        /// <summary>
        /// Получить активность проверки файла на предмет импорта. Вызывается до активности импорта.
        /// </summary>
        /// <returns></returns>
        ICanDocImportActivity<string> GetCanDocImportActivity();

        /// <summary>
        /// Получить активность групповой проверки файлов на импорт.
        /// </summary>
        /// <returns></returns>
        ICanDocsGroupImportActivity<string> GetCanDocsGroupImportActivity(Func<IEnumerable<string>, Func<IEnumerable<ICompany>, ICompany>, object> getGroupImportView);

        /// <summary>
        /// Получить активность группового импорта данных из файлов импорта НДС
        /// </summary>
        /// <param name="documentsPathes">пути к файлам импорта НДС</param>
        /// <param name="chooseCompanyFunc">функция интерактивного выбора компании.</param>
        /// <returns>Активность группового импорта данных из файлов импорта НДС</returns>
        IActivity GetNdsGroupImportActivity(IEnumerable<string> documentsPathes, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc);

        /// <summary>
        /// Получить активность импорта документов
        /// </summary>
        /// <param name="filePath">Имя файла</param>
        /// <returns>Активность импорта документов</returns>
        IActivity GetTaxImportActivity(string filePath);

        #endregion

        #region Синхронизация отчетности

        /// <summary>
        /// Получить активность синхронизации по отчетности
        /// </summary>
        /// <param name="connection">Настройки подключения к НО <see cref="IConnection"/></param>
        /// <returns>Активность</returns>
        IActivity GetReportingSendReceiveSyncActivity(IConnection connection);

	    /// <summary>
	    /// Получить активность обновления параметров связи с НО.
	    /// </summary>
	    /// <param name="connection">Параметры связи с НО.</param>
	    /// <returns>Активность обновления параметров связи с НО.</returns>
	    IActivity GetCompanyParametersSyncActivity(IConnection connection);

        /// <summary>
        /// Получить активность приема данных из НО
        /// </summary>
        /// <returns>Активность</returns>
        IForCompanyActivity GetReportingReceiveSyncActivity();

        /// <summary>
        /// Получить активность передачи данных в НО
        /// </summary>
        /// <returns>Активность</returns>
        IForCompanyActivity GetReportingSendSyncActivity();

        #endregion

        #region Фоновые активности

        /// <summary>
        /// Получить фоновую активность синхронизации и почты
        /// </summary>
        /// <param name="mailCompleteEvent">Событие окончания выполнения активности.</param>
        /// <returns>Активность</returns>
        IActivity GetBackgroundSyncAndMailActivity(CompositePresentationEvent<IConnection> mailCompleteEvent);

        #endregion

        #region Обновления

        /// <summary>
        /// Получить активность обновления шаблонов
        /// </summary>
        /// <param name="mode">Режим обновления.</param>
        /// <param name="templatesDir">Каталог шаблонов.</param>
        /// <param name="cacheFile">Кэш-файл.</param>
        /// <returns>Активность</returns>
        IUpdateActivity GetUpdateTemplatesActivity(UpdateMode mode, string templatesDir, string cacheFile);

        /// <summary>
        /// Получить активность обновления сертификатов
        /// </summary>
        /// <param name="mode">Режим обновления.</param>
        /// <returns>Активность</returns>
        IUpdateActivity GetUpdateCertificatesActivity(UpdateMode mode);

        /// <summary>
        /// Получить активность обновления ссылки на почтовый сервер
        /// </summary>
        /// <param name="mode">Режим обновления.</param>
        /// <returns>Активность</returns>
        IUpdateActivity GetUpdatePostServerActivity(UpdateMode mode);

        /// <summary>
        /// Получить активность обновления ИФНС
        /// </summary>
        /// <param name="mode">Режим обновления.</param>
        /// <returns>Активность</returns>
        IUpdateActivity GetUpdateTaxDepartmentsActivity(UpdateMode mode);

        /// <summary>
        /// Получить активность обновления СОНО
        /// </summary>
        /// <param name="mode">Режим обновления.</param>
        /// <returns>Активность</returns>
        IUpdateActivity GetUpdateSonoActivity(UpdateMode mode);

	    #endregion

	    #region Миграции

	    /// <summary>
        /// Получить активность копирования контента выгрузки из сессионной переменной на файловую систему
        /// </summary>
        /// <returns>Активность</returns>
        IActivity GetMoveTransfersContentToFilesActivity();

        /// <summary>
        /// Получить активность проставления документам признака возможности самостоятельного подписания
        /// </summary>
        /// <returns></returns>
        IActivity GetSetCanCustomSignActivity();

	    #endregion

	    #region Переименования

			/// <summary>
			/// Получить активность переименования данных НО для компаний.
			/// </summary>
			/// <returns>Активность.</returns>
	    IActivity GetTaxRenameActivity();

	    #endregion

	    #region Конвертирование "документ <-> претензия"

			/// <summary>
			/// Получить активность выполнения операции конвертирования документов в жалобы.
			/// </summary>
			/// <returns>Активность конвертирования.</returns>
		IActivity GetUpdateDocumentToComplaintActivity();

			/// <summary>
			/// Получить активность выполнения операции конвертирования жалоб в документы.
			/// </summary>
			/// <returns>Активность конвертирования.</returns>
		IActivity GetRecoveryComplaintToDocumentActivity();

			/// <summary>
			/// Получить активность, выполняющую проставление KND для вложений, не имеющих таковое значение,
			/// где его можно определить для вложения-сопровода.
			/// </summary>
			/// <returns>Активность.</returns>
	    IActivity GetFillKndForRequirementAttachsActivity();
	    #endregion

		#region Документы

			/// <summary>
			/// Получить активность выполнения операции просмотра документа/жалобы.
			/// </summary>
			/// <param name="document">Документ/жалоба.</param>
			/// <returns>Активность просмотра.</returns>
		IDocumentViewActivity GetDocumentViewActivity(IDocument document);

	    #endregion

	    #region Активность объекта на таблице
		/// <summary>
		/// Получить активность удаления документов
		/// </summary>
		/// <param name="docsToRemove">Документы</param>
		/// <param name="connection">Настройки подключения к НО <see cref="IConnection"/></param>
		/// <param name="isDirty">Признак «грязного» удаления</param>
		/// <returns>Активность</returns>
		IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> docsToRemove, IConnection connection, bool isDirty);

		/// <summary>
		/// Получить активность удаления документа 
		/// </summary>
		/// <param name="docToRemove">Документ</param>
		/// <param name="connection">Настройки подключения к НО <see cref="IConnection"/></param>
		/// <param name="isDirty">Признак «грязного» удаления</param>
		/// <returns>Активность</returns>
		IActivity GetRemoveDocumentsActivity(IDocument docToRemove, IConnection connection, bool isDirty);

		/// <summary>
		/// Получить активность удаления документооборота
		/// </summary>
		/// <param name="docToRemove">Документ</param>
		/// <param name="connection">Настройки подключения к НО <see cref="IConnection"/></param>
		/// <returns>Активность</returns>
		IActivity GetRemoveExchangeActivity(IDocument docToRemove, IConnection connection);

        /// <summary>
        /// Получить активность копирования документа 
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="connection">Настройки подключения к НО <see cref="IConnection"/></param>
        /// <param name="saveAfterCopy">Сохранять документ после копирования</param>
        /// <returns>Активность</returns>
        ICopyDocumentsActivity GetCopyDocumentsActivity(IDocument document, IConnection connection,
																											bool saveAfterCopy = false);

		/// <summary>
		/// Получить активность непосредственной обработки сообщений почты
		/// </summary>
		/// <param name="connection">Настройки подключения к НО <see cref="IConnection"/></param>
		/// <param name="messagesToProcess">Сообщения для обработки</param>
		/// <returns>Активность</returns>
		IActivity GetMailProcessDirectlyActivity(IConnection connection, IEnumerable<IMessage> messagesToProcess);

		/// <summary>
		/// Получить активность выгрузки пакета документа для банка
		/// </summary>
		/// <param name="document">Документ</param>
		/// <param name="dir">Каталог выгрузки</param>
		/// <returns>Активность</returns>
		IActivity GetUnloadPackageForBankActivity(IDocument document, string dir);

		/// <summary>
		/// Получить активность выгрузки документов
		/// </summary>
		/// <param name="connection">Настройки подключения к НО <see cref="IConnection"/></param>
		/// <param name="routes">Маршруты</param>
		/// <param name="start">Начало периода</param>
		/// <param name="end">Окончание периода</param>
		/// <param name="docType">Типы содержимого документов</param>
		/// <param name="needMain">Выгружать основной документ</param>
		/// <param name="knd">КНД</param>
		/// <param name="dir">Каталог выгрузки</param>
		/// <param name="isXml">Выгружать в XML</param>
		/// <returns>Активность</returns>
		IActivity GetUnloadDocumentsActivity(IConnection connection, IEnumerable<ITaxRoute> routes, DateTime? start, DateTime? end,
			List<DocumentContentType> docType, bool needMain, string knd, string dir, bool isXml);

		#endregion

		#region Импорт

		/// <summary>
		/// Получить активность для конвертации формы по файлу
		/// </summary>
		/// <param name="filePath">путь к файлу</param>
		/// <param name="document">документ. не null для импорта вложений в налоговый период.</param>
		/// <param name="info">форма в которую желаем положить результат конвертации</param>
		/// <param name="actionAfterImport">Действие, которое нужно выполнить после импорта.</param>
		/// <param name="nameController">Контроллер имён.</param>
		/// <param name="catalog">Каталог параметров.</param>
		IActivity GetImportNdsPartActivity(string filePath, IDocument document, IFormInfo info, Action<IDocument> actionAfterImport, INameController nameController, IParamsCatalog<object> catalog);

		/// <summary>
		/// Получение активности для импорта отчетности
		/// </summary>
		/// <returns>Активность импорта</returns>
		IActivity GetCollectReportingDataActivity();

		#endregion

		#region Архив

		/// <summary>
		/// Активность выгрузки всех документов и подключений
		/// </summary>
		/// <returns>Активность выгрузки всех документов и подключений</returns>
		IExternalMigrationActivity GetExternalMigrationActivity();

		/// <summary>
		/// Получение активности для удаления лишних данных компании (коробок почты, таймштампов и т.д.)
		/// </summary>
		/// <returns>Активность импорта</returns>
		IForCompanyActivity GetRemoveCompanyDataActivity();
        #endregion

		#region Активности, связанные с БИК

		/// <summary>
		/// Получение активности выгрузки ответов на запросы ГНИ.
		/// </summary>
		/// <returns>Активность выгрузки.</returns>
	    IActivity GetUploadGniAnswersActivity(IEnumerable<IDocument> answersDocuemnts, DateTime? dateQuery, string resultFileName);

		#endregion

		#region Тестирование

		/// <summary>
		/// Выполнить активность проверки документа
		/// </summary>
		/// <returns></returns>
		IDocumentCheckActivity GetDocumentCheckActivity(IDocument document);

		/// <summary>
		/// Активность подключения к ФНС
		/// </summary>
		/// <returns>Реализация активности подключения к ФНС</returns>
		ITaxConnectionImportActivity GetConnectionImportActivity();

		#endregion
	}
}
