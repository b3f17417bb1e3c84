using System.IO;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using TORDALOR.Net.MIME;
using System;

namespace LANBEREL.Edo.DAL.Entities
{
    ///<summary>
    /// Сообщение
    ///</summary>
    public interface IMessage : IEntity
    {
        /// <summary>
        /// Заглавное сообщение, надобно для сообщений отправляемых в несколько контрагентов.
        /// </summary>
        IMessage TopMessage { get; set; }

        /// <summary>
        /// Связанное соединение
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Mime контент
        /// </summary>
        Stream MimeContent { get; }

        /// <summary>
        /// Zip контент
        /// </summary>
        Stream ZipContent { get; }

        /// <summary>
        /// Был ли изменен MimeContent`
        /// </summary>
        bool IsMimeContentChanged { get; }

        /// <summary>
        /// Был ли изменен ZipContent
        /// </summary>
        bool IsZipContentChanged { get; }

        /// <summary>
        /// Направление
        /// </summary>
        MessageDirection Direction { get; set; }

        /// <summary>
        /// Тема письма
        /// </summary>
        string Subject { get; set; }

        /// <summary>
        /// Имя отправителя
        /// </summary>
        string FromName { get; set; }

        /// <summary>
        /// Почта (адрес) отправителя
        /// </summary>
        string FromMail { get; set; }
        
        /// <summary>
        /// Имя получателя
        /// </summary>
        string ToName { get; set; }

        /// <summary>
        /// Почта (адрес) получателя
        /// </summary>
        string ToMail { get; set; }

        /// <summary>
        /// Дата создания письма
        /// </summary>
        DateTime CreateDate { get; set; }

        /// <summary>
        /// Текст письма
        /// </summary>
        string BodyText { get; set; }

        /// <summary>
        /// Имя файла в части <paramref name="Content"/>
        /// </summary>
        string ContentDispositionFileName { get; set; }
      
        /// <summary>
        ///  Идентификатор
        /// </summary>
        string XMessageID { get; set; }

        /// <summary>
        /// Номер УС на сервере
        /// </summary>
        long? RemoteMessageId { get; set; }

        /// <summary>
        /// Разбирался ли
        /// </summary>
        bool IsParsed { get; set; }

        /// <summary>
        /// Был ли прочитан
        /// </summary>
        bool IsProcessed { get; set; }

        /// <summary>
        /// Был ли с ошибками
        /// </summary>
        bool IsError { get; set; }

        /// <summary>
        /// Обработан или нет
        /// </summary>
        bool IsViewed { get; set; }

        /// <summary>
        /// Отменено или нет
        /// </summary>
        bool IsCanceled { get; set; }

        /// <summary>
        /// Скрывать ли из представления (скрывать ли от глаз пользователей)
        /// </summary>
        bool IsHidden { get; set; }

        /// <summary>
        /// Состояние отправки
        /// </summary>
        MessageSendingStatus SendingStatus { get; set; }

        /// <summary>
        /// Преобразования к тому виду каким его можно отправить на почтовый сервер
        /// </summary>
        Mime ToMime();

        /// <summary>
        /// Заполняет класс из Mime
        /// </summary>
        void FromMime(Mime mime);

        /// <summary>
        /// Устанавливает стратегию ответственную за формирование и парсинг Mime
        /// </summary>
        void SetMimeStrategy(IMessageMimeStrategy mimeStrategy);
    }
}
