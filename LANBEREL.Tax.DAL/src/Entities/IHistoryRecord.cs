/*
 * Describes one history record of a document: the action, when it happened and free-text details,
 * matching the arguments of IDocument.AddHistoryRecord.
 */
using System;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Описание сущности запись истории
    /// </summary>
    public interface IHistoryRecord : IEntity
    {
        DocumentHistoryAction Action { get; set; }

        DateTime Date { get; set; }

        string Details { get; set; }
    }
}
