using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для верхней панели с уведомлениями
  /// </summary>
  public interface IMainHeaderActionsViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Диалог новостей
    /// </summary>
    CanCloseUserDialogRequestt NewsDialogRequest { get; }
    /// <summary>
    /// Диалог обращения в техподдержку
    /// </summary>
    CanCloseUserDialogRequestt SupportDialogRequest { get; }
    /// <summary>
    /// Диалог с письмами
    /// </summary>
    CanCloseUserDialogRequestt MailDialogRequest { get; }
    /// <summary>
    /// Диалог ошибки
    /// </summary>
    UserDialogRequest ErrorDialog { get; }
    /// <summary>
    /// Занята
    /// </summary>
    bool IsBusy { get; }
    /// <summary>
    /// Новые письма
    /// </summary>
    int NewMailCount { get; }
    /// <summary>
    /// Описание писем
    /// </summary>
    string NewMailCountDescription { get; }
    /// <summary>
    /// Есть документы готовые к отправке
    /// </summary>
    bool HasReadyToSendDocuments { get; }
    /// <summary>
    /// Итоговый режим работы
    /// </summary>
    bool IsAllCompaniesSelected { get; }

    /// <summary>
    /// Наличие ошибки при запуске приложения
    /// </summary>
    bool HasRunError { get; }

    /// <summary>
    /// Кол-во не прочитанных новостей
    /// </summary>
    int NotReadedNewsCount { get; }
  }
}
