using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel правой панели уведомлений
  /// </summary>
  public interface IMainRightViewModel : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Отвергнутые документы
    /// </summary>
    long RejectedCount { get; }

    /// <summary>
    /// Кол-во обрабатываемых деклараций
    /// </summary>
    long InProcessingCount { get; }

    /// <summary>
    /// Кол-во документов на доработку
    /// </summary>
    long ToRefinementCount { get; }

    /// <summary>
    /// Кол-во обнаруженных ошибок ФЛК
    /// </summary>
    long ErrorsCount { get; }

    /// <summary>
    /// Кол-во документов по доработке ошибок
    /// </summary>
    long RequirementsCount { get; }

    /// <summary>
    /// Кол-во неактуальных документов
    /// </summary>
    long DirtyCount { get; }

    /// <summary>
    /// Кол-во входящих писем
    /// </summary>
    long InComingLettersCount { get; }

    /// <summary>
    /// Кол-во писем в отправку
    /// </summary>
    long InMalingCount { get; }
    /// <summary>
    /// Кол-во претензий ожидающих ответа
    /// </summary>
    long WaitingComplaintAnswersCount { get; }
    /// <summary>
    /// Кол-во сообщений по сертификатам
    /// </summary>
    long InNoticeCount { get; }

    /// <summary>
    /// Последние актуальные события
    /// </summary>
    IEnumerable<RecentEventsAdapter> RecentEvents { get; }

    /// <summary>
    /// Занята
    /// </summary>
    bool IsBusy { get; }
    /// <summary>
    /// Идет загузка счетчиков
    /// </summary>
    bool IsCountersBusy { get; }

    /// <summary>
    /// Показывать счетчики
    /// </summary>
    bool IsShowCounters { get; }

    /// <summary>
    /// Показывать ли обработанные документы
    /// </summary>
    bool IsShowTransactions { get; }
    /// <summary>
    /// Кол-во полностью не обработанных сообщений
    /// </summary>
    long NotProcessedCount { get; }
  }
}
