using System;
using System.Collections.Generic;
using LANBEREL.Fsrar.DAL.Entities;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление модели выбора видов деятельности
    /// </summary>
    internal interface IFsrarActivityAreasSelectingViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Конфигурирует VM выбора видов деятельности
        /// </summary>
        /// <param name="selectedAreas">Выбранные виды деятельности</param>
        /// <param name="allAreas">Все виды деятельности</param>
        /// <param name="confirmAction">Действие подтверждения</param>
        void Configure(IEnumerable<IActivityArea> selectedAreas, IEnumerable<IActivityArea> allAreas, Action<IEnumerable<IActivityArea>> confirmAction);

        /// <summary>
        /// Коллекция адаптеров всех видов деятельности
        /// </summary>
        IEnumerable<ISelectingAreaAdapter> AreasAdapters { get; }
    }
}
