using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Интерфейс представления параметров отчетности предприятия
    /// </summary>
    public interface ICompanyReportingSettingsViewModel : INotifyPropertyChanged, IReportingSettings, IViewModel, IWithCommandsViewModel 
    {
        /// <summary>
        /// Коллекция отчетов для отображения
        /// </summary>
        IEnumerable<IReportingSettingInfo> Reports { get; }
    }
}
