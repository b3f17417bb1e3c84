namespace LANBEREL.Admin.Module.Views
{
  using System;
  using System.ComponentModel;
  using Utility.MVVM;

  /// <summary>
  /// Модель представления нстроек очистки базы данных
  /// </summary>
  public interface IDatabaseCleanupViewModel : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    ///   От какой даты
    /// </summary>
    DateTime? FromDate { get; set; }

    /// <summary>
    ///   До какой даты
    /// </summary>
    DateTime? ToDate { get; set; }
  }
}
