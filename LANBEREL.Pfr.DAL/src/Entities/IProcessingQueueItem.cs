using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Queue item tied to a connection, and optionally to an exchange through ExchangeId.
  /// ProcessingQueueItemBuilder leaves ExchangeId untouched when no exchange is given.
  /// </summary>
  public interface IProcessingQueueItem : IContentEntity
  {
    /// <summary>
    /// Ссылка на соединение
    /// </summary>
    Guid RelatedConnectionIdentifier { get; set; }

    /// <summary>
    /// ID связанной передачи
    /// </summary>
    string ExchangeId { get; set; }

    /// <summary>
    /// Статус
    /// </summary>
    ProcessingStatus Status
      {
        get;
        set;
      }

    /// <summary>
    /// Тема
    /// </summary>
    string Subject { get; set; }

    /// <summary>
    /// Отправитель
    /// </summary>
    string From { get; set; }

    /// <summary>
    /// Получатель
    /// </summary>
    string To { get; set; }

    /// <summary>
    /// Дата
    /// </summary>
    DateTime Date { get; set; }

    /// <summary>
    /// Записка
    /// </summary>
    string Note { get; set; }

    /// <summary>
    /// A second note field next to Note.
    /// </summary>
    string TopNote { get; set; }

    /// <summary>
    /// Новое сообщение
    /// </summary>
    bool IsNew { get; set; }

    /// <summary>
    /// Null when no remote transfer ID is set.
    /// </summary>
    long? RemoteTransferID { get; set; }

    /// <summary>
    /// Удаляет из памяти контент
    /// </summary>
    void ClearContent();
  }
}
