/*
 * Shows a dialog that either adds a user note to the current document exchange or displays an
 * existing history record read-only. The constructor checks the module environment for a record to
 * view; if one is found, it leaves new mode and shows that record's details. Confirm works only in
 * new mode with a non-empty comment. It reloads the exchange with its transactions and documents,
 * appends a UserNote record, saves and commits in one scope, and then announces the reloaded
 * exchange as selected.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Pribevio.DAL.Includes;
using LANBEREL.Repository;
using System.Linq;

namespace LANBEREL.Pribevio.Module.Views
{
  public class ExchangeCommentViewModel
    : WithCommandsViewModel,
      IExchangeCommentViewModel
  {

    #region Поля, конструктор

    /// <summary>
    /// Fields are protected so derived view models can reach the same state and services.
    /// </summary>
    protected bool _canClose;
    protected string _commentText;
    protected bool _isNewMode;
    protected IPribevioModuleEnvironment _moduleEnvironment;
    protected IPribevioDalFacade _dalFacade;
    protected IPribevioUoWService _uowService;
    protected IEventAggregator _eventAggregator;

    public ExchangeCommentViewModel(IPribevioModuleEnvironment moduleEnv,
                                    IPribevioDalFacade dalFacade,
                                    IPribevioUoWService uowService,
                                    IEventAggregator eventAggregator)
    {
      _moduleEnvironment = moduleEnv;
      _dalFacade = dalFacade;
      _uowService = uowService;
      _eventAggregator = eventAggregator;

      _isNewMode = true;

      ConfigureCommands();
      SetupViewModel();
    }

    #endregion

    #region IExchangeCommentViewModel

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

    #endregion

    #region В DLG настоящее свойство необходимо слушать

    /// <summary> Можно ли закрывать диалог с телом данной ВМ </summary>
    public bool CanCloseDialog
    {
      get { return _canClose; }
      private set
      {
        _canClose = value;
        RaisePropertyChanged(() => CanCloseDialog);
      }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// When no history record is passed in, the dialog stays in new mode with an empty comment.
    /// </summary>
    private void SetupViewModel()
    {
      var hr = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.HistoryRecordToView) as IHistoryRecord;

      if (hr.IsNull())
      {
        return;
      }

      // Leaving new mode makes CanHandleConfirm return false, so an existing note can be read but
      // not saved again.
      IsNewMode = false;
      CommentText = hr.Details;
    }

    #endregion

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

    private bool CanHandleConfirm()
    {
      // Example: in new mode with comment "call back", Confirm is enabled; in view mode it stays
      // disabled whatever the text is.
      return IsNewMode && !CommentText.IsNullEmpty();
    }

    private void HandleConfirm()
    {
      var doc = (IDocumentExchange)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);

      using (var scope = _uowService.GetScope())
      {
        // The exchange is queried again by its Identifier, with transactions and their documents
        // included, so the history record is added to a freshly loaded entity inside this scope.
        var documentExchangeIncludes = _dalFacade.Includes.DocumentExchangeIncludesSet;

        var include =
          documentExchangeIncludes.LoadTransactions.With(documentExchangeIncludes.LoadDocuments);

        var queryParam = new PribevioExchangeQueryParam
                         {
                           Identifier = doc.Identifier.ToString()
                         };
        doc = _dalFacade.Repositories.ExchangeRepository.Query(queryParam, include).FirstOrDefault();

        doc.AddHistoryRecord(DAL.Enums.DocumentHistoryAction.UserNote, DateTime.Now, CommentText);

        _dalFacade.Repositories.ExchangeRepository.Save(doc);
        scope.Commit();

        CanCloseDialog = true;
      }

      // The reloaded exchange is published after the scope ends, so subscribers receive the
      // version that holds the new note.
      _eventAggregator.GetEvent<PribevioDocumentExchangeSelectedEvent>().Publish(doc);
    }
    #endregion
  }
}
