using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Транзакция документооборота ПФР, исходящая или входящая
  /// </summary>
  public interface ITransaction : IEntity
  {
    /// <summary>
    /// Recipient certificate thumbprint, stored as text.
    /// </summary>
    string RecipientThumbprint { get; set; }

    /// <summary>
    /// Дата создания транзакции
    /// </summary>
    DateTime CreateDate { get; set; }

    /// <summary>
    /// Null until a remote transfer ID is assigned.
    /// </summary>
    long? RemoteTransferID { get; set; }

    /// <summary>
    /// Статус транзакции
    /// </summary>
    TransactionStatus Status { get; set; }

    /// <summary>
    /// Тип транзакции
    /// </summary>
    TransactionType Type { get; set; }

    /// <summary>
    /// Передаваемые документы
    /// </summary>
    IEnumerable<IDocument> Documents { get; set; }

    /// <summary>
    /// Все документы кроме вложений
    /// </summary>
    IEnumerable<IDocument> DocumentsWithoutAttachments { get; }

    /// <summary>
    /// Все вложения
    /// </summary>
    IEnumerable<IDocument> Attachments { get; }

    /// <summary>
    /// Тема
    /// </summary>
    string Subject { get; set; }

    /// <summary>
    /// Дата получения
    /// </summary>
    DateTime? ReceiveDate { get; set; }

    /// <summary>
    /// Дата отправки транзакции
    /// </summary>
    DateTime? SendDate { get; set; }

    /// <summary>
    /// Просмотрено пользователем
    /// </summary>
    bool Viewed { get; set; }

    /// <summary>
    /// Отправитель
    /// </summary>
    string From { get; set; }

    /// <summary>
    /// Получатель
    /// </summary>
    string To { get; set; }

    /// <summary>
    /// Регистрационный номер отправителя
    /// </summary>
    string FromRegNumber { get; set; }

    /// <summary>
    /// Регистрационный номер получателя
    /// </summary>
    string ToRegNumber { get; set; }

    /// <summary>
    /// Версия пакета
    /// </summary>
    PackageVersion PackageVersion { get; set; }

    /// <summary>
    /// Текст записки к передаче
    /// </summary>
    string Content { get; set; }

    /// <summary>
    /// Главный документ транзакции
    /// </summary>
    IDocument MainDocument { get; }

    /// <summary>
    /// AssociateExchangeIdentifier - идентификатор связанной передачи.
    /// </summary>
    string AssociateExchangeIdentifier { get; set; }

    /// <summary>
    /// Синхронизирована ли транзакция; сбрасывается при смене статуса
    /// </summary>
    bool IsSynchronized { get; set; }

    /// <summary>
    /// комментарий, предупреждения
    /// </summary>
    string Warning { get; set; }

    /// <summary>
    /// прибавляет к комментарию новый
    /// </summary>
    void AddWarning(string extraWarning);

    #region Mime

    /// <summary>
    /// Контент транзакции mime
    /// </summary>
    /// <returns></returns>
    Stream MimeContent { get; }

    /// <summary>
    /// Очищает контент транзакции mime
    /// </summary>
    void ClearMimeContent();

    /// <summary>
    /// Был ли контент загружен - true, иначе - false
    /// </summary>
    bool IsMimeContentChanged { get; }


    #endregion

    #region MSMQ soap

    /// <summary>
    /// File name for ZipContent, kept separately from the stream.
    /// </summary>
    string ZipContentName { get; set; }
    /// <summary>
    /// Контент транзакции zip
    /// </summary>
    /// <returns></returns>
    Stream ZipContent { get; }

    /// <summary>
    /// Очищает контент транзакции zip
    /// </summary>
    void ClearZipContent();

    /// <summary>
    /// Был ли контент загружен - true, иначе - false
    /// </summary>
    bool IsZipContentChanged { get; }

    #endregion

    /// <summary>
    /// Дата создания, приведенная к локальной зоне
    /// </summary>
    DateTime CreateDateLocal { get; }

    /// <summary>
    /// Дата отправки, приведенная к локальному поясу
    /// </summary>
    DateTime SendDateLocal { get; }

    /// <summary>
    /// Дата получения, приведенная к локальной зоне
    /// </summary>
    DateTime ReceiveDateLocal { get; }
    /// <summary>
    /// Appends to Documents without a duplicate check. Attachments and MainDocument are computed on
    /// each read, so a new document shows up in them right away.
    /// </summary>
    void AddDocument(IDocument document);

    /// <summary>
    /// Replaces the whole document list with a copy of the given sequence. Unlike AddDocument, no
    /// earlier document is kept.
    /// </summary>
    void UpdateDocuments(IEnumerable<IDocument> documents);
  }
}
