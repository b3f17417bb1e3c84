using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Filters session reports by company, module, format, date range and user login.
    /// </summary>
    public interface ISessionReportsViewModel: IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает список организаций
        /// </summary>
        IEnumerable<ICompany> Companies { get; }

        /// <summary>
        /// Возвращает список типов отчетности
        /// </summary>
        IEnumerable<ModuleType> ModuleCollection { get; }

        /// <summary>
        /// Возвращает список форматов отчетности
        /// </summary>
        IEnumerable<ReportFormat> ReportFormatCollection { get; }
        /// <summary>
        /// Получает или устанавливает значение даты, начиная с которой отображаются отчеты
        /// </summary>
        System.DateTime? FromDate { get; set; }

        /// <summary>
        /// Получает или устанавливает значение даты, по которую отображаются отчеты
        /// </summary>
        System.DateTime? ToDate { get; set; }

        /// <summary>
        /// Получает или устанавливает выбранный отчет
        /// </summary>
        ModuleType? SelectedModule { get; set; }

        /// <summary>
        /// Получает или устанавливает логин пользователя
        /// </summary>
        string UserLogin { get; set; }
    }

}
