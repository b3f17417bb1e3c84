using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для списка неактуальных документов
  /// </summary>
  public interface IDirtyDocumentsListViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
  {
    /// <summary>
    /// Запрос информационного диалога
    /// </summary>
    UserDialogRequest InfoDialog { get; }
    /// <summary>
    /// Запрос закрытия
    /// </summary>
    CanCloseUserDialogRequestt DialogRequest { get; }
    /// <summary>
    /// Запрос диалога с запускающегося действия
    /// </summary>
    CanCloseUserDialogRequestt AdditionalDialogRequest { get; }
    /// <summary>
    /// Запрос диалога занятости
    /// </summary>
    CanCloseUserDialogRequestt OperationRequest { get; }
    /// <summary>
    /// Запрос диалога с ошибкой
    /// </summary>
    UserDialogRequest ErrorDialog { get; }
    /// <summary>
    /// Запрос диалога удаления
    /// </summary>
    UserDialogRequest ConfirmDeleteDialog { get; }
    /// <summary>
    /// Запрос диалога выбора режима работы сообщений
    /// </summary>
    UserDialogRequest SelectionModeDialog { get; }
    /// <summary>
    /// Документы
    /// </summary>
    IEnumerable<IDirtyDocumentInfoAdapter> Documents { get; }
    /// <summary>
    /// Все документы выбраны
    /// </summary>
    bool AllDocumentsIsSelected { get; }
    /// <summary>
    /// Сортировка компаний по уменьшению
    /// </summary>
    bool IsComapnyNameSortAsc { get; set; }
    /// <summary>
    /// Сортировка по типу документа по уменьшению 
    /// </summary>
    bool IsModuleSortAsc { get; set; }
    /// <summary>
    /// Сортировка по описанию по уменьшению
    /// </summary>
    bool IsDescriptionSortAsc { get; set; }
    /// <summary>
    /// Сортировка по дате создания по уменьшению
    /// </summary>
    bool IsCreatedSortAsc { get; set; }
    /// <summary>
    /// Номер текущей страницы
    /// </summary>
    int CurrentPageNumber { get; set; }
    /// <summary>
    /// Общее кол-во документов 
    /// </summary>
    int TotalItemsCount { get; set; }
    /// <summary>
    /// Кол-во документов на странице 
    /// </summary>
    int ItemsPerPage { get; set; }

    /// <summary>
    /// Заголовок
    /// </summary>
    string Header { get; }
  }
}
