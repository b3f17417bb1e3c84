using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс вью для выбора предприятия к которому импортируется отчет
  /// </summary>
  public interface IImportChooseCompanyViewModel:IWithCommandsViewModel,IViewModel,INotifyPropertyChanged,IRegionMemberLifetime,INotifyCanCloseChanged
  {
    /// <summary>
    /// Компании доступные для выбора
    /// </summary>
    IEnumerable<ICompany> Companies { get; }
    /// <summary>
    /// Выбранная компания
    /// </summary>
    ICompany SelectedCompany { get; set; }
    /// <summary>
    /// Инициалиация ViewModel
    /// </summary>
    /// <param name="companies">Предприятия</param>
    /// <param name="selectCompanyAction">Действие выбора</param> /// 
    /// <param name="cancelAction">Действие отмены</param>
    void Initialize(IEnumerable<ICompany> companies, Action<ICompany,bool> selectCompanyAction, Action cancelAction);
  }
}
