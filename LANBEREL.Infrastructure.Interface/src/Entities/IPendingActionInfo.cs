using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Action deferred for a document, identified by Guid and type.
    /// </summary>
    public interface IPendingActionInfo
    {
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        Guid Identifier { get; }

        /// <summary>
        /// Тип действия
        /// </summary>
        PendingActionType Type { get; }
    
        /// <summary>
        /// Параметры
        /// </summary>
        string Params { get; }
    }
}
