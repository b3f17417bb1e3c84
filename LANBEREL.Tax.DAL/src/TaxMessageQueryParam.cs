using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using TORDALOR.Utility.Misc;
using LANBEREL.Tax.DAL.Repositories;

namespace LANBEREL.Tax.DAL
{
    /// <summary>
    /// Структура с параметрами фильтрации для объекта доступа к сообщениям
    /// </summary>
    public struct TaxMessageQueryParam
    {
        /// <summary>
        /// Количество пропускаемых элементов
        /// </summary>
        public int? SkipCount { get; set; }
        /// <summary>
        /// Количество возвращаемых элементов
        /// </summary>
        public int? TakeCount { get; set; }

        /// <summary>
        /// Параметр сортировки по дате сообщения
        /// </summary>
        public OrderBy? OrderByCreationDate { get; set; }

        /// <summary>
        /// Идентификаторы связанных соединений
        /// </summary>
        public List<string> RelatedConnectionsIdentifiers { get; set; }

        /// <summary>
        /// Идентификатор сообщения (0,-1)
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Идентификатор сообщения по сообщениям о вводе/выводе (Входящие документы-Подтв. о приеме( Approval confirmation))
        /// <remarks>Параметр используется если он указан</remarks>
        /// </summary>
        public MessageIdParams MessageIdParam { get; set; }
        

        /// <summary>
        /// XMESSAGE_ID сообщения
        /// <remarks>Фильтр по совпадению с полем XMESSAGE_ID каждого документа данного сообщения</remarks>
        /// </summary>
        public string XMessageId { get; set; }

        /// <summary>
        /// Начальное сообщение
        /// </summary>
        public bool? InitialMessages { get; set; }

        /// <summary>
        /// Фильтр по наличию флага
        /// </summary>
        public TORDALOR.Utility.Misc.Tuple<MessageFlags, bool> WithFlags { get; set; }

        /// <summary>
        /// Идентификаторы маршрутов имеющих документы,
        /// связанные с сообщением
        /// </summary>
        public IEnumerable<Guid> RelatedRoutesIdentifiers { get; set; }
    }
}
