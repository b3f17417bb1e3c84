using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;
using LANBEREL.CalviNia.DAL.Enums;

namespace LANBEREL.CalviNia.DAL.QueryObjects
{
    /// <summary>
    /// Document filter with paging and sorting; null members impose no restriction.
    /// </summary>
    public struct CalviNiaDocumentQueryParam
    {
        #region Filters
        public string FileName { get; set; }

        /// <summary>
        /// Connection identifiers are strings here, whereas documents store their connection as a
        /// Guid.
        /// </summary>
        public IEnumerable<string> RelatedConnectionsIdentifiers { get; set; }

        /// <summary>
        /// Документы, прочитанные юзером?
        /// </summary>
        public bool? Viewed { get; set; }

        /// <summary>
        /// Связанный с документом контент изменен
        /// </summary>
        public bool? IsDirty { get; set; }
        #endregion

        #region Only Page
        /// <summary>
        /// Кол-во записей, которое необходимо пропустить для постраничного вывода
        /// </summary>
        public int? SkipCount { get; set; }

        /// <summary>
        /// Кол-во записей, которое необходимо взять для постраничного вывода
        /// </summary>
        public int? TakeCount { get; set; }
        #endregion

        #region Only Sort
        /// <summary>
        /// Способ сортировки по дате создания
        /// </summary>
        public OrderBy? OrderByCreationDate { get; set; }
        #endregion

        #region Settings
        /// <summary>
        /// Вернуть пустой результат
        /// </summary>
        public bool? ReturnEmpty { get; set; }
        #endregion

        #region Document Form

        /// <summary>
        /// Создан после даты
        /// </summary>
        public DateTime? CreatedAfter { get; set; }

        /// <summary>
        /// Создан до даты
        /// </summary>
        public DateTime? CreatedBefore { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Идентификатор 
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Matches the form code recorded in the document's report info.
        /// </summary>
        public string FormCode { get; set; }

        /// <summary>
        /// Matches the reporting year recorded in the document's report info.
        /// </summary>
        public int? Year { get; set; }

        /// <summary>
        /// Short rather than PeriodType, so the raw period number is compared (3, 6, 9 or 0).
        /// </summary>
        public short? Period { get; set; }

    
        #endregion
    }
}
