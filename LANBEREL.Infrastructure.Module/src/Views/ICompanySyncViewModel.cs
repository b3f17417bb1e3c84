using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel по работе с синхронизацией предприятия
  /// </summary>
  public interface ICompanySyncViewModel : IWithCommandsViewModel, IViewModel,INotifyPropertyChanged
  {
    /// <summary>
    /// Идентификатор синхронизации
    /// </summary>
    string SyncIdentifier { get; set; }
    /// <summary>
    /// ViewModel для работы с сертификатом для синхронизации
    /// </summary>
    ICertificateBoxViewModel CertificateBox { get; }
    /// <summary>
    /// Диалог ошибки
    /// </summary>
    UserDialogRequest ErrorDialog { get; }
    /// <summary>
    /// Запрос диалога выбора синхронизации
    /// </summary>
    CanCloseUserDialogRequestt ChooseSyncDialogRequest { get; }
  }
}
