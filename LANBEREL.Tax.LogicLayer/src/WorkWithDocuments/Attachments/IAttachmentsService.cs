using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Delegates;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Delegate;
using LANBEREL.Tax.LogicLayer.Enums;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments
{
    /// <summary>
    /// Attachment rules and actions for documents, including inventories made as attachments.
    /// </summary>
    public interface IAttachmentsService
    {
        /// <summary>
        /// Зерегистрировать параметр среды
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="value">Значение параметра</param>
        void RegisterEnvironmentParam(string paramName, object value);

        /// <summary>
        /// Можно ли редактировать вложения для документа
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="mode">Режим просмотра</param>
        /// <returns>true - если можно, false - если нет</returns>
        bool CanEditAttachmentsFor(IDocument doc, ViewMode mode);

        /// <summary>
        /// Можно ли редактировать вложения для документа.
        /// </summary>
        /// <param name="shema">Светлая модель формы.</param>
        /// <param name="mode">Режим просмотра.</param>
        /// <param name="documentType">Тип документа.</param>
        /// <returns>true - если можно, false - если нет.</returns>
        bool CanEditAttachmentsFor(LANBEREL.Tax.FormInfrastructure.Forms.Entities.IFormInfo shema, ViewMode mode,
            DocumentContentType documentType);

        /// <summary>
        /// Можно ли добавлять вложения для документа
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <returns>true - если можно, false - если нет</returns>
        bool CanAddAttachments(IDocument doc);

        /// <summary>
        /// Добавить вложения
        /// </summary>
        /// <param name="doc">Документ</param>
        void AddAttachments(IDocument doc);

        /// <summary>
        /// Добавить вложения
        /// </summary>
        /// <param name="doc">Документ</param>

        void AddAttachments(IDocument doc, System.Action continueAction, ConfirmDelegate confirmAction);

        /// <summary>
        /// Добавить вложения.
        /// </summary>
        /// <param name="doc">Документ.</param>
        /// <param name="continueAction">Действие, которое нужно выполнить после успешного добавления вложения.</param>
        /// <param name="confirmAction">Реализация диалога для подтверждения.</param>
        /// <param name="infoAction">Реализация диалога для отображения информации.</param>
        void AddAttachments(IDocument doc, System.Action continueAction, ConfirmDelegate confirmAction, ReportProgressDelegate infoAction);

        /// <summary>
        /// Добавить вложения.
        /// </summary>
        /// <param name="doc">Документ.</param>
        void AddAttachments(IDocument doc, System.Action continueAction);

        /// <summary>
        /// Открыть вложения для просмотра
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="vievMode">Режим просмотра</param>
        /// <param name="saveDocumentAction">Действие сохранения документа</param>
        void OpenAttachments(IDocument doc, ViewMode vievMode , System.Func<IDocument> saveDocumentAction);

        /// <summary>
        /// Редактировать вложение
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="attachment">Вложение</param>
        void EditAttachment(IDocument doc, IAttachment attachment, System.Action continueAction,  ViewMode viewMode);

        /// <summary>
        /// Редактировать группу вложений
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="attachments">Группа вложений</param>
        void EditAttachmentGroup(IDocument doc, IEnumerable<IAttachment> attachments, System.Action continueAction, ViewMode viewMode);

        /// <summary>
        /// Синхронизация вложений.
        /// </summary>
        /// <param name="doc">Документ.</param>
        /// <returns>Состояние обновления.</returns>
        bool SyncAttachments(IDocument doc);

        
        /// <summary>
        ///  Создает вложение
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="confirmAction">Окно подтверждения</param>
        /// <param name="eventAction">Окно создания документа</param>
        ///  <exception cref="UnknownAttachmentTypeException"> - неизвестный тип файла</exception>
        void CreateAttachment(IDocument document, System.Action<IDictionary<string, System.Action>> confirmAction, System.Action<ViewMode , IDocument> eventAction);

        /// <summary>
        /// Создает опись как вложение
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="openConfigAction">Окно настройки ответа для описи</param>
        /// <param name="eventAction">Открытие созданного документа</param>
        void CreateAttachment(IDocument document, ConfigAnswerForInventoryDelegate openConfigAction, OpenAdditionDocumentDelegate eventAction);
    }
}
