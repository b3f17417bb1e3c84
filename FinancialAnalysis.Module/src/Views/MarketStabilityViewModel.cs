/*
 * Presents the market stability report for the current analysis. On each
 * FinancialStabilityDocumentsChanged event it computes the report off the UI thread and builds a
 * MarketStabilityTableAdapter. It then publishes the report's errors, the adapter and the busy
 * state through bound properties. A new CancellationTokenSource per request lets results from
 * superseded requests be dropped. Subscriptions are made in the constructor and removed when the
 * analysis node changes or the view is navigated away from.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using FinancialAnalysis.LogicLayer.MarketStability;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Analysis;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    public class MarketStabilityViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
    {
        #region Поля

        private readonly IEventAggregator _eventAggregator;
        private ICompanyReport<ИРыночнаяУстойчивость> _report;
        private MarketStabilityTableAdapter _adapter;
        private CancellationTokenSource _cts;
        private bool _isBusy;

        #endregion

        #region Конструкторы - Деструкторы
        public MarketStabilityViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            Initialize();
        }

        #endregion

        #region Свойства

        public MarketStabilityTableAdapter Adapter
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
            // ReSharper disable once PossibleNullReferenceException
            get { return _report.IsNotNull() && _report.HasErrors; }
        }

        public IEnumerable<string> Errors
        {
            get { return _report.With(e => e.Errors); }
        }

        public string Annotation
        {
            get { return Text.Report_MarketStabilityText; }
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
                RaisePropertyChanged(() => IsBusy);
            }
        }

        #endregion

        #region Методы

        private void Initialize()
        {
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            _eventAggregator
                .GetEvent<FinancialStabilityDocumentsChanged>()
                .Subscribe(OnQueryChanged);

            _eventAggregator
                .GetEvent<AnalisysNodeChanged>()
                .Subscribe(OnNodeChaged);
        }

        private void Unsubscribe()
        {
            _eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>().Unsubscribe(OnQueryChanged);
            _eventAggregator.GetEvent<AnalisysNodeChanged>().Unsubscribe(OnNodeChaged);
        }

        private void OnNodeChaged(AnalisysNodeChangedArg obj)
        {
            // After a change of analysis node this instance stops reacting to any further report
            // events.
            Unsubscribe();
        }

        private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
        {
            // Cancels the previous calculation, so an older report cannot overwrite a
            // newer one. Each request then gets its own token source.
            if (_cts != null)
                _cts.Cancel();

            _cts = new CancellationTokenSource();
            var token = _cts.Token;

            // The last continuation of the chain clears this flag. A cancelled request's chain
            // never runs it, so clearing is left to the newer request, which set the flag again.
            IsBusy = true;

            // The token given to StartNew only prevents the calculation if it is cancelled before
            // the task starts. A running GetReport is not interrupted, so the checks below discard
            // its result instead.
            Task.Factory
                .StartNew(() => arg.Calculator.GetReport<ИРыночнаяУстойчивость>(), token)
                .ContinueWith(t =>
                {
                    // Checked before t.Result is read, because reading Result on a cancelled task
                    // would throw.
                    if (token.IsCancellationRequested) return;
                    if (t.IsFaulted)
                    {
                        // t.Exception is the AggregateException wrapping whatever GetReport threw.
                        _eventAggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
                        return;
                    }

                    var report = t.Result;
                    MarketStabilityTableAdapter adapter = null;
                    // The adapter is built here on the worker thread, so only the property
                    // assignments run on the UI thread; a report with errors yields no adapter.
                    if (!report.HasErrors)
                        adapter = new MarketStabilityTableAdapter(report.Table);

                    if (token.IsCancellationRequested) return;

                    UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                    {
                        // Checked again because a newer request may arrive while this delegate
                        // waits in the dispatcher queue.
                        if (token.IsCancellationRequested) return;
                        _report = report;
                        RaisePropertyChanged(() => HasErrors);
                        RaisePropertyChanged(() => Errors);
                        // When the report has errors, the previous Adapter stays in place and only
                        // HasErrors and Errors change.
                        if (!HasErrors)
                            Adapter = adapter;
                    }));

                }, _cts.Token)
                .ContinueWith(t => IsBusy = false, _cts.Token);
        }

        #endregion


        #region Реализация IRegionMemberLifetime

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes navigation create a new view model rather than reuse this one.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            Unsubscribe();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool KeepAlive
        {
            // False lets the region remove the view once it is deactivated, after OnNavigatedFrom
            // has already dropped its subscriptions.
            get { return false; }
        }

        #endregion
    }
}
