using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Edo.Module.Presenters;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for picking one UPD from a paged list. Init supplies the items and chooseUpdAction,
    /// which receives the selection.
    /// </summary>
    public interface IUpdChooseViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        #region Свойства
        /// <summary>
        /// Получает коллекцию UPD для выбора
        /// </summary>
        IEnumerable<UpdChooseAdapter> Upds { get; }

        /// <summary>
        /// Получает или задает выбранный UPD
        /// </summary>
        UpdChooseAdapter SelectedUpd { get; set; }

        /// <summary> Получает или задает номер текущей страницы
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary> Получает или задает общее количество элементов
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        /// Получает или задает количество элементов на странице
        /// </summary>
        int ItemsPerPage { get; set; }
        #endregion
        #region Методы
        /// <summary>
        /// Инициализация коллекции UPDов
        /// </summary>
        /// <param name="upds"></param>
        /// <param name="chooseUpdAction"></param>
        void Init(IEnumerable<UpdChooseAdapter> upds, Action<UpdChooseAdapter> chooseUpdAction);
        #endregion
    }
}
