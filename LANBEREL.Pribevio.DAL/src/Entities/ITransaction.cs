namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Интерфейс транзакции
    /// </summary>
    public interface ITransaction : IEntity
    {
        /// <summary>
        /// Gets or sets идентификатор обмена
        /// </summary>
        System.Guid DocumentExchangeIdentifier { get; set; }

        /// <summary>
        /// Gets документ, не являющийся подтверждением
        /// </summary>
        IDocument MainDocument { get; }

        /// <summary>
        /// Узнает подписана ли транзакция
        /// </summary>
        bool IsIngoingTranSigned { get; }

        /// <summary>
        /// Узнает окончена ли транзакция для входящей транзакции
        /// </summary>
        bool IsIngoingTranFinished { get; }

        /// <summary>
        /// Gets or sets a value indicating whether цифровая подпись прошла проверку
        /// </summary>
        bool IsSignaturesOk { get; set; }

        /// <summary>
        /// Gets or sets флаг определяющий просмотрена ли транзакция или нет
        /// </summary>
        bool Viewed { get; set; }

        /// <summary>
        /// Gets or sets рег. номер филиала-отправителя
        /// </summary>
        string FromRegNumber { get; set; }

        /// <summary>
        ///  Gets or sets рег. номер филиала-получателя
        /// </summary>
        string ToRegNumber { get; set; }

        /// <summary>
        /// Gets or sets имэйл отправителя
        /// </summary>
        string FromEmail { get; set; }

        /// <summary>
        /// Gets or sets имэйл получателя
        /// </summary>
        string ToEmail { get; set; }

        /// <summary>
        /// Gets or sets тема
        /// </summary>
        string Subject { get; set; }

        /// <summary>
        /// Gets записанное название типа транзакции
        /// </summary>
        string TransactionTypeUI { get; }

        /// <summary>
        /// Gets записанный признак, определяющий прошла ли проверку подпись
        /// </summary>
        string IsSignOkUI { get; }

        /// <summary>
        /// Gets записанный статус транзакции
        /// </summary>
        string StatusUI { get; }

        /// <summary>
        /// Gets значение даты создания на локальной машине
        /// </summary>
        string CreateDateLocal { get; }

        /// <summary>
        /// Gets значение даты отправки на локальной машине
        /// </summary>
        string SendDateLocal { get; }

        /// <summary>
        /// Gets значение даты получения на локальной машине
        /// </summary>
        string ReceiveDateLocal { get; }

        /// <summary>
        /// Gets or sets тип транзакции
        /// </summary>
        TransactionType Type { get; set; }

        /// <summary>
        /// Gets or sets статус транзакции
        /// </summary>
        TransactionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets направление транзакции
        /// </summary>
        TransactionDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets дата создания
        /// </summary>
        DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets дата отправки
        /// </summary>
        Nullable<DateTime> SendDate { get; set; }

        /// <summary>
        /// Gets or sets дата получения
        /// </summary>
        Nullable<DateTime> ReceiveDate { get; set; }

        /// <summary>
        /// Gets or sets идентификатор привязки транзакции в обменном файле
        /// </summary>
        long RemoteTransferId { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether был ли обмен синхронизирован с сервером
        /// </summary>
        bool IsSynchronized { get; set; }

        /// <summary>
        /// Добавление документа в транзакцию
        /// </summary>
        /// <param name="document">Документ</param>
        void AddDocument(IDocument document);

        /// <summary>
        /// Gets or sets идентификаторы документов
        /// </summary>
        IList<IDocument> Documents { get; set; }
        
        /// <summary>
        /// Gets mime-контент
        /// </summary>
        Stream MimeContent { get; }

        /// <summary>
        /// Gets a value indicating whether был ли загружен mime-контент
        /// </summary>
        bool IsMimeContentChanged { get; }

        /// <summary>
        /// Очистка mime-контента
        /// </summary>
        void ClearMimeContent();
        
        /// <summary>
        /// Gets or sets название файла обменном пакете
        /// </summary>
        string PackageName { get; set; }

        /// <summary>
        /// Gets zip-содержимое
        /// </summary>
        Stream PackageContent { get; }

        /// <summary>
        /// Gets a value indicating whether был ли загружен zip-содержимое
        /// </summary>
        bool ISPackageContentChanged { get; }
        
        /// <summary>
        /// Очистака zip-содержимого
        /// </summary>
        void ClearPackageContent();
    }
}
