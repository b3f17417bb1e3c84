using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Same state and creation panel flag as the pass reporting model, but it also sets region
    /// lifetime.
    /// </summary>
    public interface IReportingManagementViewModel: IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает признак открытия панели создания отчета
        /// </summary>
        bool IsCreationPanelOpen { get; set; }

        /// <summary>
        /// Получает или устанавливает текущее состояние модуля
        /// </summary>
        ReportingPartsNames State { get; set; }
    }
}
