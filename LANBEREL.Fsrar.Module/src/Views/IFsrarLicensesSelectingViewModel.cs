using System;
using System.Collections.Generic;
using LANBEREL.Fsrar.DAL.Entities;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление модели выбора лицензий
    /// </summary>
    internal interface IFsrarLicensesSelectingViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Конфигурирует VM выбора лицензий
        /// </summary>
        /// <param name="selectedLicenses">Выбранные лицензии</param>
        /// <param name="allLicenses">Все лицензии</param>
        /// <param name="confirmAction">Действие подтверждения</param>
        void Configure(IEnumerable<ILicense> selectedLicenses, IEnumerable<ILicense> allLicenses, Action<IEnumerable<ILicense>> confirmAction);
        
        /// <summary>
        /// Коллекция адаптеров всех лицензий
        /// </summary>
        IEnumerable<ISelectingLicenseAdapter> LicensesAdapters { get; }
    }
}
