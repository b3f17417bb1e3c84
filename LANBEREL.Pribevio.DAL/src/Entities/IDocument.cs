namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.Collections.Generic;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Repository.Enums;

    /// <summary>
    /// Интерфейс документа
    /// </summary>
    public interface IDocument : IContentEntity
    {
        /// <summary>
        /// Gets or sets имя файла
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Gets or sets тип документа
        /// </summary>
        DocumentType Type { get; set; }

        /// <summary>
        /// Gets or sets версия документа
        /// </summary>
        string Version { get; set; }
            
        /// <summary>
        /// Gets or sets дата создания
        /// </summary>
        DateTime CreationDate { get; set; }
        
        /// <summary>
        /// Gets or sets признак определяющий просмотрен ли документ
        /// </summary>
        bool Viewed { get; set; }

        /// <summary>
        /// Gets or sets статус документа
        /// </summary>
        CheckDocumentState CheckState { get; set; }

        /// <summary>
        /// Gets or sets признак, определяющий, что документ нуждается в проверке
        /// </summary>
        bool IsDirty { get; set; }

        /// <summary>
        /// Gets or sets квартал
        /// </summary>
        PribevioReportingPeriodType? Quart { get; set; }

        /// <summary>
        /// Gets or sets год
        /// </summary>
        int? Year { get; set; }

        /// <summary>
        /// Gets or sets корректировка
        /// </summary>
        int? CorrectionNumber { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether признак, определяющий был ли мигрирован
        /// </summary>
        bool IsExternalMigrated { get; }

        /// <summary>
        /// Gets or sets тип формы
        /// </summary>
        FormType? FormType { get; set; }

        /// <summary>
        /// Gets название отчета для вывода в интерфейсах
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets or sets логин пользователя
        /// </summary>
        string UserLogin { get; set; }

        /// <summary>
        /// Gets or sets уникальный идентификатор сессии с которой был открыт документ
        /// </summary>
        string SessionIdentifier { get; set; }

        /// <summary>
        /// Очистка содержимого документа 
        /// </summary>
        void ClearContent();

        #region ISignable
        /// <summary>
        /// Gets or sets электронные подписи
        /// </summary>
        IEnumerable<ISignature> Signatures { get; set; }

        /// <summary>
        /// Добавление новой ЭП
        /// </summary>
        /// <param name="signedContent">Подписанное содержимое</param> 
        /// <param name="certificateThumbprint">Хеш-код добавленного сертификата</param>
        /// <returns></returns>
        ISignature AddSignature(System.IO.Stream signedContent, string certificateThumbprint);
        
        /// <summary>
        /// Gets a value indicating whether были ли измененые ЭП
        /// </summary>
        bool IsSignaturesChanged { get; }
        #endregion

        #region IEmploeeDocumentsable реализация

        /// <summary>
        /// Gets or sets документы сотрудников в этом документе
        /// </summary>
        IEnumerable<IEmploeeDocument> EmploeeDocuments { get; set; }

        /// <summary>
        /// Добавление документа сотрудника
        /// </summary>
        /// <param name="workerIdentifier">
        /// Строковый идентификатор из рабочей базы типовых процессов
        /// </param>
        void AddEmploeeDocument(string workerIdentifier);

        /// <summary>
        /// Gets a value indicating whether были ли изменены показания документов сотрудников
        /// </summary>
        bool IsEmploeeDocumentChanged { get; }
        #endregion

        #region IConnectionable реализация

        /// <summary>
        /// Gets or sets идентификатор связанного соединения
        /// </summary>
        global::System.Guid RelatedConnectionIdentifier { get; set; }

        /// <summary>
        /// Gets a value indicating whether были ли считан идентификатор связанного соединения
        /// </summary>
        bool IsConnectionChanged { get; }
        #endregion

        /// <summary>
        /// Gets or sets список вложений, относящихся к документу
        /// </summary>
        IEnumerable<IAttachment> Attachments { get; set; }

        /// <summary>
        /// Добавление вложения к документу
        /// </summary>
        /// <param name="attachContent">Содержимое вложения</param>
        /// <param name="fileName">Имя файла</param>
        /// <returns></returns>
        IAttachment AddAttachment(System.IO.Stream attachContent, string fileName);
    }
}
