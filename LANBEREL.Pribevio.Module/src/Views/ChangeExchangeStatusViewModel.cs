/*
 * Shows a dialog that marks the document exchange stored in the module environment as accepted or
 * not accepted, with a required comment. Confirm is enabled only once a status is chosen and the
 * comment is non-empty. Inside one unit-of-work scope, it sets the new status on the exchange,
 * adds a matching history record, saves and commits. After the commit it raises the dialog-close
 * flag and updates the reporting counters using the status from before the change. It then
 * publishes a document-changed event and a tree-counter recalculation event. Cancel only raises
 * the close flag.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Includes;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pribevio.Module.Views
{
  public sealed class ChangeExchangeStatusViewModel
    : WithCommandsViewModel,
      IChangeExchangeStatusViewModel
  {
    #region Private

    private bool _canClose;
    /// <summary>
    /// Null until the user picks a status; CanHandleConfirm keeps Confirm disabled while it is
    /// null.
    /// </summary>
    private DocumentExchangeStatus? _changedStatus;
    private string _commentText;
    private bool _isNewMode;
    private bool _canChangeToSpecification;
    private IEventAggregator _eventAggregator;
    private IPribevioDalFacade _dalFacade;
    private IPribevioUoWService _uowService;
    private IPribevioModuleEnvironment _moduleEnvironment;
    private IDocumentExchange _docEx;
    private IPribevioReportingStatisticRepository _reportingStatistic;
    private IDocumentSummaryService _documentSummaryService;
    #endregion
    /// <summary> Конструктор </summary>
    public ChangeExchangeStatusViewModel(IPribevioDalFacade dalFacade,
                                         IPribevioUoWService uowService,
                                         IEventAggregator eventAggregator,
                                         IPribevioModuleEnvironment moduleEnv,
                                         IPribevioReportingStatisticRepository reportingStatistic,
                                         IDocumentSummaryService documentSummaryService)
    {
      _eventAggregator = eventAggregator;
      _dalFacade = dalFacade;
      _uowService = uowService;
      _moduleEnvironment = moduleEnv;
      _reportingStatistic = reportingStatistic;

      _isNewMode = true;
      // The exchange is read once, when the view model is built, so the dialog always works on the
      // exchange that was current at that moment.
      _docEx = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange) as IDocumentExchange;
      _documentSummaryService = documentSummaryService;
      ConfigureCommands();
    }

    #region IChangeExchangeStatusViewModel

    public bool IsNewMode
    {
      get { return _isNewMode; }
      set
      {
        _isNewMode = value;
        RaisePropertyChanged(() => IsNewMode);
      }
    }

    public string CommentText
    {
      get { return _commentText; }
      set
      {
        _commentText = value;
        RaisePropertyChanged(() => CommentText);
      }
    }

    public DocumentExchangeStatus? ChangedStatus
    {
      get { return _changedStatus; }
      set
      {
        _changedStatus = value;
        RaisePropertyChanged(() => ChangedStatus);
      }
    }

    #endregion

    #region В DLG настоящее свойство необходимо слушать

    /// <summary> Можно ли закрывать диалог с телом данной ВМ </summary>
    public bool CanCloseDialog
    {
      get { return _canClose; }
      // Set to true only by Cancel and by a Confirm that reaches the save; a status with no
      // history mapping leaves it false, so the dialog stays open.
      private set
      {
        _canClose = value;
        RaisePropertyChanged(() => CanCloseDialog);
      }
    }

    #endregion

    /// <summary>
    /// Only stored and announced to bindings; no logic in this class reads it.
    /// </summary>
    public bool CanChangeToSpecification
    {
      get
      {
        return _canChangeToSpecification;
      }
      set
      {
        _canChangeToSpecification = value;
        RaisePropertyChanged(() => CanChangeToSpecification);
      }
    }

    #region Command

    private void ConfigureCommands()
    {
      _commands["Cancel"] = new DelegateCommand(HandleCancel, () => true);
      _commands["Confirm"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleConfirm, CanHandleConfirm));
    }

    private void HandleCancel()
    {
      CanCloseDialog = true;
    }

    /// <summary>
    /// Example: with status Accepted and comment "ok", Confirm is enabled; with the comment empty
    /// or null, or no status chosen, it is disabled.
    /// </summary>
    private bool CanHandleConfirm()
    {
      return ChangedStatus.HasValue
             && !CommentText.IsNullEmpty();
    }

    private void HandleConfirm()
    {
      // The status is captured before it is overwritten, because the counter update at the end
      // needs the previous value to compare with the new one.
      var oldExchStatus = _docEx.Status;
      var historyAction = AcceptStateToHistoryAction(ChangedStatus.Value);

      // Statuses other than Accepted and NotAccepted have no history action, so nothing is saved.
      if (!historyAction.HasValue)
      {
        return;
      }
      
      using (var scope = _uowService.GetScope())
      {
        // The status change and the history record are saved in one scope and committed together.
        _docEx.Status = ChangedStatus.Value;
        _docEx.AddHistoryRecord(historyAction.Value,
                                DateTime.Now,
                                CommentText);

        _dalFacade.Repositories.ExchangeRepository.Save(_docEx);
        scope.Commit();
      }
      CanCloseDialog = true;

      // Runs only after the commit, so counters are adjusted only for a change that was actually
      // stored.
      _reportingStatistic.UpdateCounterOnAcceptStateChanged(_docEx, oldExchStatus);

      // Subscribers get a summary of the main document of the exchange's first transaction; the
      // second event asks the document trees to recount.
      _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(_documentSummaryService.GetInfoAbout(_docEx.Transactions.First().MainDocument), null));
      _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);

    }

    /// <summary>
    /// Maps the chosen status to its history entry: Accepted gives MarkedAccepted, NotAccepted
    /// gives MarkedRejected, and any other value gives null, which stops HandleConfirm.
    /// </summary>
    private DocumentHistoryAction? AcceptStateToHistoryAction(DocumentExchangeStatus status)
    {
      switch (status)
      {
        case DocumentExchangeStatus.Accepted:
          return DocumentHistoryAction.MarkedAccepted;
        case DocumentExchangeStatus.NotAccepted:
          return DocumentHistoryAction.MarkedRejected;
        default:
          return null;
      }
    }

    #endregion
  }
}
