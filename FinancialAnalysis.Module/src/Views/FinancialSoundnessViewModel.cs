/*
 * Drives the financial-soundness view. It listens for changes to the analysed documents, computes
 * the soundness report on a background task, builds a table adapter from it and applies the result
 * on the UI thread. Each new change cancels the previous run through a shared cancellation source,
 * so a superseded run skips its update once cancelled. The view model stops listening when
 * navigated away from or when the analysis node changes, and it tells Prism neither to keep it
 * alive nor to reuse it.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Threading;
using FinancialAnalysis.LogicLayer.FinancialSoundness;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

#endregion

namespace FinancialAnalysis.Module.Views
{
  public class FinancialSoundnessViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
  {
    #region Private Fields

    private readonly IEventAggregator _eventASggregator;
    /// <summary>
    /// Holds the report last applied on the UI thread; HasErrors and Errors read it.
    /// </summary>
    private ICompanyReport<ИФинансоваяУстойчивость> _report;
    private FinancialSoundnessTableAdapter _adapter;
    /// <summary>
    /// Cancellation source of the running calculation, replaced on every query.
    /// </summary>
    private System.Threading.CancellationTokenSource _cts;
    private bool _isBusy;

    #endregion

    #region Constructors

    public FinancialSoundnessViewModel(IEventAggregator eventASggregator)
    {
      _eventASggregator = eventASggregator;
      // Subscription starts in the constructor, before any navigation.
      Initialize();
    }

    #endregion

    #region Properties

    public FinancialSoundnessTableAdapter Adapter
    {
      get { return _adapter; }
      private set
      {
        _adapter = value;
        RaisePropertyChanged(() => Adapter);
      }
    }

    public bool HasErrors
    {
      // False until a report has been applied.
      get { return _report.IsNotNull() && _report.HasErrors; }
    }

    public IEnumerable<string> Errors
    {
      get { return _report.With(e => e.Errors); }
    }

    public string Annotation
    {
      get { return LANBEREL.Resources.Analysis.Text.Report_FinancialSoundnessText; }
    }

    public bool IsBusy
    {
      get { return _isBusy; }
      private set
      {
        _isBusy = value;
        RaisePropertyChanged(()=>IsBusy);
      }
    }

    /// <summary>
    /// Returning false lets Prism remove the view from its region once it is deactivated.
    /// </summary>
    public bool KeepAlive
    {
      get { return false; }
    }

    #endregion

    #region Navigation

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
      // Returning false makes Prism create a new instance on navigation instead of reusing this
      // one.
      return false;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
      Unsubscribe();
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
    }

    #endregion

    #region Private Methods

    private void Initialize()
    {
      SubscribeEvents();
    }

    private void SubscribeEvents()
    {
    _eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Subscribe(OnQueryChanged);
      _eventASggregator.GetEvent<AnalisysNodeChanged>().Subscribe(OnNodeChaged);
    }

    private void Unsubscribe()
    {
      _eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Unsubscribe(OnQueryChanged);
      _eventASggregator.GetEvent<AnalisysNodeChanged>().Unsubscribe(OnNodeChaged);
    }

    private void OnNodeChaged(AnalisysNodeChangedArg obj)
    {
      Unsubscribe();
    }

    private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
    {
      if (_cts != null)
      {
        // Cancelling the earlier run stops its pending continuations and makes its queued UI
        // action return early.
        _cts.Cancel();
      }

      _cts = new System.Threading.CancellationTokenSource();
      var token = _cts.Token;
      IsBusy = true;
      // The chain computes the report off the UI thread, then builds the adapter, then clears
      // IsBusy. The last step is tied to the same token, so a cancelled run leaves IsBusy to the
      // newer run that set it.
      System.Threading.Tasks.Task.Factory.StartNew(() =>
      {
        return arg.Calculator.GetReport<ИФинансоваяУстойчивость>();
      }, _cts.Token).ContinueWith(t =>
      {
        if (t.IsCanceled)
          return;
        if (t.IsFaulted)
        {
          _eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
          return;
        }
        var previous = t.Result;
        FinancialSoundnessTableAdapter adapter = null;
        if (!previous.HasErrors)
        {
          // The adapter is built on the background thread, and a report with errors yields none.
          adapter = new FinancialSoundnessTableAdapter(previous.Table);
        }

        if (t.IsCanceled)
          return;

        // Property changes and the new adapter are applied on the UI thread.
        LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
        {
          // A newer query may have cancelled this run after the action was queued.
          if (token.IsCancellationRequested)
            return;
          // Receiving the same report instance again causes no update.
          if (ReferenceEquals(previous, _report) == false)
          {
            _report = previous;
            RaisePropertyChanged(() => HasErrors);
            RaisePropertyChanged(() => Errors);
            // On errors the earlier Adapter stays in place while Errors shows the new messages.
            if (!HasErrors)
              Adapter = adapter;
          }
        }));
      }, _cts.Token).ContinueWith(t=>IsBusy = false, _cts.Token);
    }
    #endregion
  }

    /// <summary>
    /// Pairs a stability indicator table with a text describing its class.
    /// </summary>
    internal class AnalysisTableAdapter : IAnalysisTableAdapter
    {
      public AnalysisTableAdapter(LogicLayer.FinancialStability.ИТаблицаПоказателейФС table, string description)
      {
        Table = table;
        ClassDescription = description;
      }

      public LogicLayer.FinancialStability.ИТаблицаПоказателейФС Table { get; private set; }

      public string ClassDescription { get; private set; }
    }
}
