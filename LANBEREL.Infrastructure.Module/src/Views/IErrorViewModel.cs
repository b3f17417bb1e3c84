using System;
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel окна вывода ошибки
  /// </summary>
  public interface IErrorViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
  {
    /// <summary>
    /// Описание ошибки
    /// </summary>
    string ErrorDescription { get; }
    /// <summary>
    /// Действие закрытия
    /// </summary>
    Action CloseAction { get; set; }
    /// <summary>
    /// Краткое описание ошибки
    /// </summary>
    string ShortErrorDescription { get; set; }
    /// <summary>
    /// Команды
    /// </summary>
    ICommandCollection Commands { get; }
    /// <summary>
    /// Установить исключение
    /// </summary>
    /// <param name="ex">Исключение</param>
    void SetException(Exception ex);
  }
}
