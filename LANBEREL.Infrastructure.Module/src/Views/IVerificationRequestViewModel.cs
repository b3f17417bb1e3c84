using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// ViewModel для проверки непроверенных отчетов
    /// </summary>
    public interface IVerificationRequestViewModel : IWithCommandsViewModel, IConfirmNavigationRequest
    {
        /// <summary>
        /// Список компаний с непроверенными отчетами
        /// </summary>
        IEnumerable<ShortCompanyInfo> Companies { get; }

        /// <summary>
        /// Текущая компания
        /// </summary>
        ShortCompanyInfo SelectedCompany { get; set; }

        /// <summary>
        /// Текущий модуль (тип отчетности)
        /// </summary>
        ModuleType? SelectedReportingModule { get; set; }

        /// <summary>
        /// Gives the page access to commands shared across the application, on top of its own
        /// commands.
        /// </summary>
        IGlobalCommands GlobalCommands { get; }
    }
}
