using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel предприятия для раздела "Главная" 
  /// </summary>
	public interface IMainCompanyViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime
	{
    /// <summary>
    /// Информационный диалог
    /// </summary>
    UserDialogRequest InfoDialog { get;  }
    /// <summary>
    /// Выбраны все компании
    /// </summary>
    bool IsSelectedAllCompanies { get; set; }
    /// <summary>
    /// Режим редакитрования группы
    /// </summary>
    bool IsGroupEditorMode { get; set; }
    /// <summary>
    /// Возможность включить режим редактора групп
    /// </summary>
    bool CanEnableGroupEditorMode { get; set; }
    /// <summary>
    /// Адаптеры групп компаний
    /// </summary>
    IEnumerable<CompanyGroupAdapter> CompanyGroupAdapters { get; }
    /// <summary>
    /// Текст фильтра по названию группы
    /// </summary>
    string FilterGroupNameTextValue { get; set; }
    /// <summary>
    /// Выбранный адаптер целевой группы для операций
    /// </summary>
    CompanyGroupAdapter SelectedTargetGroupAdapter { get; set; }
    /// <summary>
    /// Выбранная часть страницы с компанией
    /// </summary>
		MainCompanyViewEnums.CompaniesPagePartsNames SelectedPart { get; set; }
	}
}
