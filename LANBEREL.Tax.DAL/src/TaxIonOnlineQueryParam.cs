using System.Collections.Generic;
using LANBEREL.Repository.Enums;


namespace LANBEREL.Tax.DAL
{
    /// <summary>
    /// Структура с параметрами фильтрации для объекта доступа
    /// интернет-оповещений
    /// </summary>
    public struct TaxIonOnlineQueryParam
    {
        /// <summary>
        /// Number of elements that will be skipped
        /// </summary>
        public int?  SkipCount { get; set; }

        /// <summary>
        /// Number of elements that will be taken
        /// </summary>
        public int?  TakeCount { get; set; }

        /// <summary>
        /// Order by date parameter
        /// </summary>
        public OrderBy?  OrderByCreationDate { get; set; }

        /// <summary>
        /// Подключения, к которым относится оповещение
        /// </summary>
        public List<string> RelatedConnectionsIdentifiers { get; set; }

        /// <summary>
        /// Признак просмотренности
        /// </summary>
        public bool?  Viewed { get; set; }
    }
}
