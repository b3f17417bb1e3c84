using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Unlike the reporting management model, this one does not implement IRegionMemberLifetime, so
    /// region lifetime stays at Prism's default.
    /// </summary>
    public interface IPassReportingViewModel: IWithCommandsViewModel, INotifyPropertyChanged, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает объект, предоставляющий запросы к пользователю
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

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
