using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Транзакция (обмен сообщениями в рамках документооборота)
    /// </summary>
    public interface ITransaction
    {
        /// <summary>
        /// Идентификатор документооборота, к которому принадлежит данная транзакция
        /// </summary>
        Guid RelatedExchangeidentifier { get; set; }

        /// <summary>
        /// Тип пакета
        /// </summary>
        TransactionType Type { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        TransactionStatus Status { get; set; }

        /// <summary>
        /// Направление передачи пакета
        /// </summary>
        TransactionDirection Direction { get; set; }
    
        /// <summary>
        /// Версия формата
        /// </summary>
        PackageVersion PackageVersion { get; set; }

        /// <summary>
        /// Тема сообщения
        /// </summary>
        string Subject { get; set; }


        /// <summary>
        /// Результат проверки подписей
        /// </summary>
        bool IsSignaturesOk { get; set; }

        /// <summary>
        /// Признак просмотра документа
        /// </summary>
        bool Viewed { get; set; }

        /// <summary>
        /// Email отправителя
        /// </summary>
        string FromEmail { get; set; }

        /// <summary>
        /// Email получателя
        /// </summary>
        string ToEmail { get; set; }

        /// <summary>
        /// Регистрационный номер отправителя
        /// </summary>
        string FromRegNumber { get; set; }

        /// <summary>
        /// Регистрационный номер получателя
        /// </summary>
        string ToRegNumber { get; set; }

        /// <summary>
        /// Идентификатор транзакции в билинг-системе. Актуален только для входящих транзакций
        /// </summary>
        long? RemoteTransferId { get; set; }

        /// <summary>
        /// Контент для отправки
        /// </summary>
        string Content { get; set; }

        /// <summary>
        /// Имя пакета
        /// </summary>
        string PackageName { get; set; }

        /// <summary>
        /// Дата подготовки
        /// </summary>
        DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата отправки
        /// </summary>
        DateTime? SendDate { get; set; }


        /// <summary>
        /// Дата синхронизации
        /// </summary>
        DateTime? ReceiveDate { get; set; }




        #region Read/write access

        /// <summary>
        /// Дата подготовки
        /// </summary>
        DateTime CreateDateLocal { get; }

        /// <summary>
        /// Дата отправки
        /// </summary>
        DateTime? SendDateLocal { get; }

        /// <summary>
        /// Дата синхронизации
        /// </summary>
        DateTime? ReceiveDateLocal { get; }

        /// <summary>
        /// Главный документ (Конверт)
        /// </summary>
        IDocument MainDocument { get; }

        /// <summary>
        /// Признак синхронизации (избранное)
        /// </summary>
        bool IsSynchronized { get; set; }

        /// <summary>
        /// Возникшие предупреждения при синхронизации (не препятствующие отправке)
        /// </summary>
        string Warning { get; set; }

        /// <summary>
        /// Добавление предупреждения
        /// </summary>
        /// <param name="extraWarning">Предупреждение</param>
        void AddWarning(string extraWarning);

        /// <summary>
        /// Тип в пользовательском формате
        /// </summary>
        string TransactionTypeUI { get; }

        /// <summary>
        /// Статус в пользовательском формате
        /// </summary>
        string StatusUI { get; }

        /// <summary>
        /// Добавляет документ в документооборот
        /// </summary>
        /// <param name="document">Документ</param>
        void AddDocument(IDocument document);

        /// <summary>
        /// Документы входящие в состав   
        /// </summary>
        IEnumerable<IDocument> Documents { get; set; }

        /// <summary>
        /// Контент ЭПД в формате MIME
        /// </summary>
        Stream MimeContent { get; }

        /// <summary>
        /// Признак того, что MimeContent был изменен и его надо перезаписать
        /// </summary>
        bool IsMimeContentChanged { get; }

        /// <summary>
        /// Очистка контента документа
        /// </summary>
        void ClearMimeContent();


        /// <summary>
        /// Контент ЭПД как внешний файл (zip-файл)
        /// </summary>
        Stream ZipContent { get; }

        /// <summary>
        /// Признак того, что ZipContent был изменен и его надо перезаписать
        /// </summary>
        bool ISZipContentChanged { get; }

        /// <summary>
        /// Очистка контента документа
        /// </summary>
        void ClearZipContent();


        #endregion
    }
}
