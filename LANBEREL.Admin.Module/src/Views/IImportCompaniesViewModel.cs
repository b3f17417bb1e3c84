namespace LANBEREL.Admin.Module.Views
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using Infrastructure.Interface;
  using Infrastructure.Interface.Enums;
  using Utility.MVVM;

  /// <summary>
  /// Модель представления переноса данных
  /// </summary>
  public interface IImportCompaniesViewModel : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Строка подключения к SQL-серверу
    /// </summary>
    string SqlConnectionString { get; set; }

    /// <summary>
    /// Путь к папке вложений
    /// </summary>
    string StorageFolderPath { get; set; }

    /// <summary>
    /// Признак - использовать вложения из папки
    /// </summary>
    bool IsUseStorageFolderPath { get; set; }

    /// <summary>
    /// Набор сообщений
    /// </summary>
    IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages { get; }

    /// <summary>
    /// Признак занятости
    /// </summary>
    bool IsBusy { get; }
  }
}
