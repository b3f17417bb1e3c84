using System;
using System.ComponentModel;
using System.Windows.Input;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Адаптер для отображения сущности документ с ошибками
  /// </summary>
  public interface IDirtyDocumentInfoAdapter : INotifyPropertyChanged
  {
    /// <summary>
    /// Описание
    /// </summary>
    string Description { get; }

    /// <summary>
    /// Дата создания
    /// </summary>
    DateTime Created { get; }
    /// <summary>
    /// Тип модуля
    /// </summary>
    ModuleType ModuleType { get; }
    /// <summary>
    /// Наименование предприятия
    /// </summary>
    string CompanyName { get; }
    /// <summary>
    /// Идентификатор
    /// </summary>
    string Identifier { get; }

    /// <summary>
    /// Команда открытия отчета
    /// </summary>
    ICommand OpenCommand { get; }
    /// <summary>
    /// Отчет выбран
    /// </summary>
    bool IsSelected { get;  set; }
    /// <summary>
    /// Статус отчета
    /// </summary>
    CheckDocumentState CheckState { get; set; } 
    /// <summary>
    /// Адаптируемый отчет
    /// </summary>
    [Bindable(false)]
    IReportingInformation AdaptedItem { get; }
  }
}
