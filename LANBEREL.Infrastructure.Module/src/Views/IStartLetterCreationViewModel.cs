using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Unlike report creation, the reporting type here is chosen by list index, not by ModuleType.
    /// </summary>
    public interface IStartLetterCreationViewModel: IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает список организаций
        /// </summary>
        IEnumerable<ShortCompanyInfo> Companies { get; }

        /// <summary>
        /// Получает или устанавливает выбранную организацию
        /// </summary>
        ShortCompanyInfo SelectedCompany { get; set; }

        /// <summary>
        /// Получает или устанавливает выбранный тип отчетности для создания шаблона
        /// </summary>
        int SelectedReportingTypeIndex { get; set; }

        /// <summary>
        /// Получает объект, предоставляющий запросы к пользователю
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Предоставляет глобальные команды
        /// </summary>
        IGlobalCommands GlobalCommands { get; }
    }
}
