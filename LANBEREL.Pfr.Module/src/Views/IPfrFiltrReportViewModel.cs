using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
  /// <summary>
    /// Контрол отчетных форм и периодов
    /// </summary>
    public interface IPfrFiltrReportViewModel : INotifyPropertyChanged, IViewModel, IWithCommandsViewModel
        , IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Список возможных отчетных периодов
        /// </summary>
        IEnumerable<IPfrReportingPeriod> ReportingPeriods { get; }
        /// <summary>
        /// Выбранный отчетный период
        /// </summary>
        IPfrReportingPeriod SelectedReportingPeriod { get; set; }
        /// <summary>
        /// Отчетный год
        /// </summary>
        int? ReportingYear { get; set; }
        /// <summary>
        /// Все формы
        /// </summary>
        IEnumerable<IPfrFormInfo> FrormsCollection { get; }
        /// <summary>
        /// Выбранная форма отчетности
        /// </summary>
        IPfrFormInfo SelectedForm { get; set; }
    }

}
