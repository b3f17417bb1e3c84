/*
 * Shows the financial results report for the documents chosen for analysis. Each
 * FinancialStabilityDocumentsChanged event starts a background build of the report from the
 * event's calculator and cancels any build still running. The result is applied on the UI thread
 * as either errors or a new table adapter. The instance stops listening as soon as the analysis
 * node changes or it is navigated away from, and Prism neither reuses nor keeps it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using FinancialAnalysis.LogicLayer.FinancialResults;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Analysis;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    public class FinancialResultsViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventASggregator;
        private ICompanyReport<ИФинансовыеРезультаты> _report;
        private FinancialResultsTableAdapter _adapter;
        /// <summary>
        /// Cancels the build belonging to the previous request when a new request arrives.
        /// </summary>
        private CancellationTokenSource _cts;

        private bool _isBusy;

        public FinancialResultsViewModel(IEventAggregator eventASggregator)
        {
            _eventASggregator = eventASggregator;
            Initialize();
        }

        public FinancialResultsTableAdapter Adapter
        {
            get { return _adapter; }
            private set
            {
                _adapter = value;
                RaisePropertyChanged(() => Adapter);
            }
        }

        /// <summary>
        /// False until a report has arrived.
        /// </summary>
        public Boolean HasErrors
        {
            get
            {
                return _report.IsNotNull() && _report.HasErrors;
            }
        }

        public IEnumerable<String> Errors
        {
            get
            {
                return _report.With(e => e.Errors);
            }
        }

        public String Annotation
        {
            get { return Text.Report_FinancialResultsText; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        #region Implementation of INavigationAware

        /// <summary>
        /// Returning false makes Prism create a new instance on each navigation to this view
        /// instead of reusing this one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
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

        #region Implementation of IRegionMemberLifetime

        /// <summary>
        /// Removes the view from the region when it is deactivated; with the unsubscribe in
        /// OnNavigatedFrom, a discarded instance no longer receives events.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        #endregion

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

        /// <summary>
        /// Any node change, whichever node it is, ends this instance's subscriptions.
        /// </summary>
        private void OnNodeChaged(AnalisysNodeChangedArg obj)
        {
            Unsubscribe();
        }

        private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
        {
            // A newer request cancels the older one, whose continuations then stop at their token
            // checks.
            if(_cts.IsNotNull())
                _cts.Cancel();

            _cts = new CancellationTokenSource();
            // Captured per request so the lambdas below check this request's token, not whatever
            // _cts holds after a later request.
            var token = _cts.Token;
            IsBusy = true;

            // Three steps: build the report, apply it, then clear IsBusy. Each step uses this
            // request's token, so a cancelled request skips the later steps and leaves IsBusy to
            // the request that replaced it.
            Task.Factory.StartNew(() =>
            {
                return arg.Calculator.GetReport<ИФинансовыеРезультаты>();
            }, _cts.Token)
            .ContinueWith((t) =>
            {
                // A cancelled request drops its result; checking first also avoids reading
                // t.Result of a cancelled task, which would throw.
                if (token.IsCancellationRequested)
                    return;

                if (t.IsFaulted)
                {
                    // Failures go to the application-wide error event, and the last step still
                    // clears IsBusy.
                    _eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
                    return;
                }

                var report = t.Result;
                FinancialResultsTableAdapter adapter = null;
                
                // The table adapter is built on the worker thread, and only when the report has no
                // errors.
                if(!report.HasErrors)
                {
                    adapter = new FinancialResultsTableAdapter(report.Table);
                }

                if(token.IsCancellationRequested)
                    return;
                // State changes go to the UI thread. The token is checked again there because a
                // newer request may have arrived while this call waited in the dispatcher queue.
                UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                    {
                        if (token.IsCancellationRequested)
                            return;
                        _report = report;
                        RaisePropertyChanged(() => HasErrors);
                        RaisePropertyChanged(() => Errors);
                        // A report with errors leaves the previous table in place and only exposes
                        // its errors.
                        if (!HasErrors)
                        {
                            Adapter = adapter;
                        }
                    }));
            }, _cts.Token)
            .ContinueWith<Boolean>(t => IsBusy = false, _cts.Token);
        }
    }
}
