using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Reporting type is chosen as a ModuleType from Modules, not by index.
    /// </summary>
    public interface IStartReportingCreationViewModel: IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает список организаций
        /// </summary>
        IEnumerable<ShortCompanyInfo> Companies { get; }

        /// <summary>
        /// Получает выбранную организацию
        /// </summary>
        ShortCompanyInfo SelectedCompany { get; set; }

        /// <summary>
        /// Получает выбранный тип отчетности для создания шаблона
        /// </summary>
        ModuleType SelectedReportingModule { get; set; }

        /// <summary>
        /// Получает список типов отчетности
        /// </summary>
        IEnumerable<ModuleType> Modules { get; }
        /// <summary>
        /// Предоставляет глобальные команды
        /// </summary>
        IGlobalCommands GlobalCommands { get; }
    }
}
