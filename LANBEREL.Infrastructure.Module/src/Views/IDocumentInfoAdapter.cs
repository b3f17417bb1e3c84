using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс Адаптера документа
  /// </summary>
  public interface IDocumentInfoAdapter : INotifyPropertyChanged
  {
    /// <summary>
    /// Описание
    /// </summary>
    string Description { get; }

    /// <summary>
    /// Дата создания
    /// </summary>
    DateTime Created{ get; }

    /// <summary>
    /// CТатус
    /// </summary>
    StatementStatus Status { get; }

    /// <summary>
    /// Тип модуля
    /// </summary>
    ModuleType ModuleType { get; }

    /// <summary>
    /// Наименование компании
    /// </summary>
    string CompanyName { get; }

    /// <summary>
    /// Документ просмотрен
    /// </summary>
    bool Viewed { get; set; }
    /// <summary>
    /// Команда ввода корректирующей информации
    /// </summary>
    ICommand OpenEditCommand { get; }
    /// <summary>
    /// Команда просмотра документа
    /// </summary>
    ICommand OpenViewCommand { get; }
    /// <summary>
    /// Команда  отображения деталей
    /// </summary>
    ICommand ShowDetailsCommand { get; }
    /// <summary>
    /// Команда установки признака просмотра
    /// </summary>
    ICommand SetViewedCommand { get; }
    /// <summary>
    /// Команда копирования
    /// </summary>
    ICommand CopyCommand { get; }
    /// <summary>
    /// Её ID
    /// </summary>
    string Identifier { get; }
    /// <summary>
    /// Действия в субменю контестн
    /// </summary>
     ObservableCollection<IAdditionalActionAdapter> AdditionalContextMenuActions { get; }

    /// <summary>
    /// Наименование региона
    /// </summary>
    string RegionName { get; }
    /// <summary>
    /// Код подразделения
    /// </summary>
    string DepartmentCode { get; }
    /// <summary>
    /// Год
    /// </summary>
    int? ReportingYear { get; }
    /// <summary>
    /// Отчетный период
    /// </summary>
    string ReportingPeriodName { get; }
    /// <summary>
    /// УИД маршрута
    /// </summary>
    string RouteRegNumber { get; }
    /// <summary>
    /// Наличие корректировок
    /// </summary>
    int? CorrectionNumber { get; }
    /// <summary>
    /// Наименования файла
    /// </summary>
    string FileName { get; }
    /// <summary>
    /// Документ содержит форму
    /// </summary>
    bool IsDocumentHasTheForm { get; }

    /// <summary>
    /// Признак выделенности
    /// </summary>
    bool IsSelected { get; set; }

    /// <summary>
    /// Логин пользователя создавшего исходящий документ
    /// </summary>
    string UserLogin { get; }

    /// <summary>
    /// Входящий документ
    /// </summary>
    bool IsIncoming { get; }
  }
}
