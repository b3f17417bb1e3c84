using System.Collections.Generic;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Repository.Entities;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Интерфейс представления параметров формирования бухгалтерских отчетных форм
    /// </summary>
    internal interface IFsrarReportCreationParamsViewModel: IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Коллекция перечисления типов отчетных периодов
        /// </summary>
        IEnumerable<PeriodType> Periods { get; }

        /// <summary>
        /// Выбранный период
        /// </summary>
        PeriodType? SelectedPeriod { get; set; }

        /// <summary>
        /// Выбранный год
        /// </summary>
        int? SelectedYear { get; set; }

        /// <summary>
        /// Коллекция возможных для формирования форм
        /// </summary>
        IEnumerable<IBaseReportingInfo> Forms { get; }

        /// <summary>
        /// Выбранная форма
        /// </summary>
        IBaseReportingInfo SelectedForm { get; set; }

        /// <summary>
        /// Действия для отображения диалога ощибок
        /// </summary>
        UserDialogRequest ErrorRequest { get; }

        /// <summary>
        /// Действия для отображения диалога
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Действия для отображения диалога выбора лицензий
        /// </summary>
        CanCloseUserDialogRequestt LicensesDialogRequest { get; }

        /// <summary>
        /// Действия для отображения диалога выбора видов деятельности
        /// </summary>
        CanCloseUserDialogRequestt AreasDialogRequest { get; }

        /// <summary>
        /// Выбранное количество видов деятельности
        /// </summary>
        int SelectedAreasCount { get; }

        /// <summary>
        /// Можно выбирать виды деятельности
        /// </summary>
        bool CanSelectAreas { get; }

        /// <summary>
        /// Выбранное количество лицензий
        /// </summary>
        int SelectedLicensesCount { get; }

        /// <summary>
        /// Можно выбирать лицензии
        /// </summary>
        bool CanSelectLicenses { get; }
    }
}
