using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel для информации о сообщениях пользователю в панели ошибок
  /// </summary>
  public interface IErrorMessagesViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
  {
    /// <summary>
    /// Запрос диалога
    /// </summary>
    CanCloseUserDialogRequestt DialogRequest { get; }
    /// <summary>
    /// Сообщения
    /// </summary>
    List<IMessageInfo> Messages { get; }
    /// <summary>
    /// Сообщения на странице
    /// </summary>
    IEnumerable PageMessages { get; }
    /// <summary>
    /// Занята
    /// </summary>
    bool IsBusy { get; }
    /// <summary>
    /// Кол-во элементов на страницы
    /// </summary>
    int ItemsPerPage { get; set; }
    /// <summary>
    /// Возможно ли отображать определенную область работы
    /// </summary>
    bool CanShowModule { get; }
    /// <summary>
    /// Информация о навигации по ресурсу
    /// </summary>
    NavigationPathInfo NavigationPathInfo { get; }
    /// <summary>
    /// Настроить представление
    /// </summary>
    /// <param name="moduleType">Тип модуля</param>
    /// <param name="path">Путь к ресурсу</param>
    /// <param name="company">Предприятие</param>
    /// <param name="connectionsIdentifiers">Идентификаторы связок</param>
    void Configure(ModuleType? moduleType, string path, ICompany company, IEnumerable<string> connectionsIdentifiers);
  }
}
