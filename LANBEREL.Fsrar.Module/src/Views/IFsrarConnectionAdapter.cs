using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Fsrar.DAL.Entities;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Интерфейс адаптера подключения
    /// </summary>
    internal interface IFsrarConnectionAdapter : INotifyPropertyChanged
    {
        /// <summary>
        /// Несколько адаптеров лицензий
        /// </summary>
        IEnumerable<IFsrarLicenseAdapter> LicensesAdapters { get; set; }

        /// <summary>
        /// Адаптируемый объект
        /// </summary>
        IConnection AdaptedItem { get; }

        /// <summary>
        /// Коллекция адаптеров видов деятельности
        /// </summary>
        IEnumerable<IFsrarActivityAreaAdapter> ActivityAreasAdapters { get; set; }
    }
}
