using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Интерфейс для модели представления
    /// списка обменов
    /// </summary>
    public interface IExchangesListViewModel :
        IViewModel, IWithCommandsViewModel
    {

        #region Public properties

        /// <summary>
        /// Показывать ФНС
        /// </summary>
        bool IsShowDepartment { get; set; }

        /// <summary>
        /// Показывать регион
        /// </summary>
        bool IsShowRegion { get; set; }

        /// <summary>
        /// Показывать имя документа
        /// </summary>
        bool IsShowName { get; set; }

        /// <summary>
        /// Показывать отчетный период
        /// </summary>
        bool IsShowPeriod { get; set; }

        /// <summary>
        /// Показывать отчетный год
        /// </summary>
        bool IsShowYear { get; set; }

        /// <summary>
        /// Показывать дату передачи документа в ФНС
        /// </summary>
        bool IsShowDate { get; set; }

        /// <summary>
        /// Показывать состояние документа
        /// </summary>
        bool IsShowState { get; set; }

        #endregion
    }
}
