using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    ///     Интерфейс модели представления оповещений.
    /// </summary>
    public interface INotifyViewModel : IWithCommandsViewModel, INavigationAware
    {
        #region Public properties

        /// <summary>
        ///     Текст для отображения всплывающей подсказки
        /// </summary>
        string ToolTipText { get; }

        #endregion

        #region Public methods

        /// <summary>
        ///     Инициализация оповещений.
        /// </summary>
        /// <param name="showTip">Объект для отображения всплывающей подскахи.</param>
        /// <param name="requestOnClose">Действие, происходящее при закрытии представления.</param>
        void InitNotify(IShowTipComponent showTip, Action<TimeSpan> requestOnClose);

        #endregion
    }
}
