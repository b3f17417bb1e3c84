using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Документ ФСГС
    /// </summary>
    public interface IDocument : IEntity, IContentEntity
    {
        /// <summary>
        /// Тип документа
        /// </summary>
        DocumentType Type { get; set; }

        /// <summary>
        /// Тип содержимого
        /// </summary>
        ContentType ContentType { get; set; }

        /// <summary>
        /// Идентификатор документа в системе ДокФлов
        /// </summary>
        string InDocFlowId { get; set; }

        /// <summary>
        /// Дата поступления объекта
        /// </summary>
        DateTime CreateDate { get; set; }

        /// <summary>
        /// Имя файла
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Отчетный год
        /// </summary>
        int Year { get; set; }

        /// <summary>
        /// Код отчетного периода
        /// </summary>
        string PeriodCode { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Результат проверки подписей
        /// </summary>
        bool IsSignaturesOk { get; set; }

        /// <summary>
        /// Текущая ссылка на данный документ является грязной.
        /// Таковая ссылка присутствует в сообщении. 
        /// Документ должен быть перечитан из БД, ссылка должна быть заменена на новую
        /// </summary>
        bool IsDirty { get; set; }

        /// <summary>
        /// Признак просмотра документа
        /// </summary>
        bool Viewed { get; set; }

        /// <summary>
        /// Тема документа
        /// </summary>
        string Theme { get; set; }

        /// <summary>
        /// Версия документа
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// Логин пользователя из аккаунта которого был создан документ
        /// </summary>
        string UserLogin { get; set; }

        /// <summary>
        /// Идентификатор сессии пользователя программы, из которой создался документ
        /// </summary>
        string SessionIdentifier { get; set; }

        /// <summary>
        /// State of the document check. It is a separate property from IsSignaturesOk, which holds
        /// only the signature check result, so each has to be read and set on its own.
        /// </summary>
        CheckDocumentState CheckState { get; set; }

        /// <summary>
        /// Признак импорта документа.
        /// </summary>
        bool IsExternalMigrated { get; }

        #region Read/write access

        /// <summary>
        /// Подписи
        /// </summary>
        IEnumerable<ISignature> Signatures { get; set; }

        /// <summary>
        /// Добавление представления подписи в документ
        /// </summary>
        /// <param name="signedContent">Контент подписи</param>
        /// <param name="certificateThumbprint">Сумма сертификата</param>
        ISignature AddSignature(Stream signedContent, string certificateThumbprint);

        /// <summary>
        /// Добавляет представление подписи в документ
        /// </summary>
        /// <param name="signature"></param>
        void AddSignature(ISignature signature);

        /// <summary>
        /// Признак того, что документы было изменен и таблицу следует перезаписать
        /// </summary>
        bool IsSignaturesChanged { get; }
        /// <summary>
        /// Очистка контента документа
        /// </summary>
        void ClearContent();


        /// <summary>
        /// Вложения
        /// </summary>
        IEnumerable<IDocument> Attachments { get; set; }

        /// <summary>
        /// Признак того, что документы было изменен и таблицу следует перезаписать
        /// </summary>
        bool IsAttachmentsChanged { get; }

        /// <summary>
        /// Представление типа в пользовательском режиме
        /// </summary>
        string TypeUI { get; }

        /// <summary>
        /// Представление типа содержимого в пользовательском режиме
        /// </summary>
        string ContentTypeUI { get; }

        /// <summary>
        /// Идентификатор соединения, которому принадлежит данный документооборот
        /// </summary>
        Guid RelatedConnectionIdentifier { get; set; }

        /// <summary>
        /// Признак того, что связь документа с соединением изменилась
        /// </summary>
        bool IsConnectionChanged { get; }

        #endregion
    }
}
