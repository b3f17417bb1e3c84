using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel выбора миграции данных из предыдущей версии проммежуточоной версии
  /// </summary>
  public interface IMigrationRequestViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// диалог запроса
    /// </summary>
    CanCloseUserDialogRequestt DialogRequest { get; }
    /// <summary>
    /// Диалог вывода информации
    /// </summary>
    UserDialogRequest InfoDialog { get; }
  }
}
