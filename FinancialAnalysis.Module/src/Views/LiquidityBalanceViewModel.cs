/*
 * Recalculates the liquidity balance report on each FinancialStabilityDocumentsChanged event and
 * exposes its errors and a LiquidityBalanceAdapter for display. Each request runs the calculator
 * on a background task and cancels any earlier request. The result is marshalled to the UI thread,
 * where _report and Adapter are replaced. Subscriptions are made in the constructor and dropped on
 * navigating away or on an AnalisysNodeChanged event, and Prism is told neither to reuse nor to
 * keep the instance.
 */
namespace FinancialAnalysis.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency;
    using FinancialAnalysis.LogicLayer.Shared;
    using FinancialAnalysis.Module.Events;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;
    using LANBEREL.Resources.Analysis;

    public class LiquidityBalanceViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventASggregator;
        private ICompanyReport<ИЛиквидностьБаланса> _report;
        private LiquidityBalanceAdapter _adapter;
        private CancellationTokenSource _cts;
        private bool _isBusy;

        public LiquidityBalanceViewModel(IEventAggregator eventASggregator)
        {
            _eventASggregator = eventASggregator;

            this.Initialize();
        }

        public LiquidityBalanceAdapter Adapter
        {
            get
            {
                return _adapter;
            }
            private set
            {
                _adapter = value;
                RaisePropertyChanged(() => Adapter);
            }
        }

        public bool HasErrors
        {
            get
            {
                // No report yet means no errors.
                if(_report.IsNotNull())
                {
                    return _report.HasErrors;
                }

                return false;
            }
        }

        public IEnumerable<string> Errors
        {
            get
            {
                return _report.With(e => e.Errors);
            }
        }

        public string Annotation
        {
            get { return Text.Report_LiquidityBalanceText; }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                _isBusy = value;
                this.RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new view model for each navigation instead of
            // reusing this one.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            this.Unsubscribe();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool KeepAlive
        {
            // False lets the region remove the view, and with it this view model, once it is
            // deactivated.
            get { return false; }
        }

        private void Initialize()
        {
            this.SubscribeEvents();
        }

        #region event subscriber
        private void SubscribeEvents()
        {
            _eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Subscribe(this.OnQueryChanged);
            _eventASggregator.GetEvent<AnalisysNodeChanged>().Subscribe(this.OnNodeChaged);
        }

        private void Unsubscribe()
        {
            _eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Unsubscribe(this.OnQueryChanged);
            _eventASggregator.GetEvent<AnalisysNodeChanged>().Unsubscribe(this.OnNodeChaged);
        }

        private void OnNodeChaged(AnalisysNodeChangedArg obj)
        {
            // Any node change detaches this instance from both events, so later document changes
            // no longer trigger a recalculation here.
            this.Unsubscribe();
        }

        private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
        {
            // Cancelling the previous source stops its pending continuations and UI update, so
            // only the latest request can publish.
            if (_cts != null) _cts.Cancel();

            _cts = new CancellationTokenSource();
            // The token is captured locally because _cts is replaced by the next call, and the UI
            // callback must check the token of its own request.
            var token = _cts.Token;

            IsBusy = true;
            // IsBusy is cleared by the last continuation, which carries the same token; a
            // cancelled request skips it and leaves IsBusy to the newer request that cancelled it.
            Task.Factory.StartNew(() =>
                {
                    // Runs off the UI thread; the report is handed to the continuation, which
                    // publishes it to the field that HasErrors and Errors later read.
                    return arg.Calculator.GetReport<ИЛиквидностьБаланса>();
                }, _cts.Token)
                .ContinueWith((t) =>
                {
                    if (t.IsCanceled) return;

                    if (t.IsFaulted)
                    {
                        // Faults of a request that has since been superseded are dropped instead
                        // of being published as ApplicationErrorEvent.
                        if (!token.IsCancellationRequested) _eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
                        return;
                    }

                    var report = t.Result;
                    LiquidityBalanceAdapter adapter = null;
                    // The adapter is built here, off the UI thread, and only for a report without
                    // errors.
                    if (!report.HasErrors)
                    {
                        adapter = new LiquidityBalanceAdapter(report.Table);
                    }

                    if (t.IsCanceled) return;

                    UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        if (token.IsCancellationRequested) return;

                        _report = report;
                        this.RaisePropertyChanged(() => HasErrors);
                        this.RaisePropertyChanged(() => Errors);

                        // A report with errors leaves the previous Adapter in place while Errors
                        // shows the new messages.
                        if(!HasErrors)
                        {
                            Adapter = adapter;
                        }
                    }));
                }, _cts.Token)
                .ContinueWith(t => IsBusy = false, _cts.Token);
        }
        #endregion
    }
}
