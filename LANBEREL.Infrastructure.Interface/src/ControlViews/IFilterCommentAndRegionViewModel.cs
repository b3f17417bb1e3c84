using System.Collections.Generic;
using LANBEREL.DictionaryRepository;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Представление с комментариями и регионами.
    /// </summary>
    public interface IFilterCommentAndRegionViewModel
    {
        #region Public properties

        /// <summary>
        /// Комментарий представления.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Регионы представления.
        /// </summary>
        IEnumerable<IDictionaryBaseEntry> RegionsCollection { get; }

        /// <summary>
        /// Выбранный регион.
        /// </summary>
        IDictionaryBaseEntry SelectedRegion { get; set; }

        #endregion
    }
}
