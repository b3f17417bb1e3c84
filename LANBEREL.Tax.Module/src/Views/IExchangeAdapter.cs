using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// One exchange with its documents. DetailsShown expands the row.
    /// </summary>
    public interface IExchangeAdapter
    {
        /// <summary>
        /// The documents that make up this exchange.
        /// </summary>
        List<IDocumentAdapter> Documents { get; set; }
        bool DetailsShown { get; set; }

        bool IsSelected { get; set; }

        /// <summary>
        /// Флаг подсвечивания документа (для последнего измененного от контрагента)
        /// </summary>
        bool IsHighLighted { get; set; }

        #region Свойства для ХО
        /// <summary>
        /// КПП получателя
        /// </summary>
        string RouteKpp { get; }
        /// <summary>
        /// Принимающий регион
        /// </summary>
        string RegionName { get; }
        /// <summary>
        /// Код инспекции
        /// </summary>
        string DepartmentCode { get; }
        /// <summary>
        /// Получатель
        /// </summary>
        string CompanyName { get; }
        #endregion
    }
}
