using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel настроек отчетности для компании
  /// </summary>
  public interface ICompanyReportingSettingsViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged,IReportingSettings
  {
    /// <summary>
    /// Инициализация ViewModel
    /// </summary>
    /// <param name="taxParams">Параметры учета</param>
    /// <param name="company">Компания</param>
    /// <param name="workMode">Режим работы</param>
    void Initialize(ITaxParams taxParams,ICompany company, WorkMode workMode);
  }
}
