using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Chooses a company and a reporting type before sending a clarification.
    /// </summary>
    public interface ISendClarificationViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает коллекцию предприятий
        /// </summary>
        IEnumerable<ShortCompanyInfo> Companies { get; }

        /// <summary>
        /// Получает выбранного предприятия
        /// </summary>
        ShortCompanyInfo SelectedCompany { get; set; }

        /// <summary>
        /// Получает или устанавливает выбранный тип отчетности
        /// </summary>
        ModuleType SelectedReportingType { get; set; }

        /// <summary>
        /// Список типов отчетности
        /// </summary>
        IEnumerable<ModuleType> Modules { get; }
    }
}
