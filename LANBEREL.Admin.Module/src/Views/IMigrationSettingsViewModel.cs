namespace LANBEREL.Admin.Module.Views
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using Infrastructure.Interface;
  using Infrastructure.Interface.Enums;
  using Utility.MVVM;

  /// <summary>
  /// Модель представления настроек администрирования
  /// </summary>
  public interface IMigrationSettingsViewModel : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Признак того, что ихпользуется файловое хранилище
    /// </summary>
    bool IsUseFileSystemStorage { get; }

    /// <summary>
    /// Признак занятости
    /// </summary>
    bool IsBusy { get; }

    /// <summary>
    /// Сообщения протокола
    /// </summary>
    IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages { get; }
  }
}
