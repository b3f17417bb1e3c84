/*
 * Shows the net asset valuation report for the current documents. On construction it subscribes to
 * FinancialStabilityDocumentsChanged and AnalisysNodeChanged. Each documents change computes the
 * report on a background task, builds a ValuationOfNetAssetsTableAdapter from it and hands the
 * result to the UI thread. A node change or leaving the view unsubscribes both handlers. Each new
 * request cancels the previous one through _cts, so only the latest result is applied.
 */
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.LogicLayer.ValuationAssets;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace FinancialAnalysis.Module.Views
{
    public class ValuationOfNetAssetsViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventASggregator;
        /// <summary>
        /// The last report applied on the UI thread. HasErrors and Errors read from it, and
        /// HasErrors is false until the first report arrives.
        /// </summary>
        private ICompanyReport<ИСтоимостьАктивов> _stability;
        private ValuationOfNetAssetsTableAdapter _adapter;
        /// <summary>
        /// Source for the request in flight; replaced on every OnQueryChanged call.
        /// </summary>
        private CancellationTokenSource _cts;
        public ValuationOfNetAssetsViewModel(IEventAggregator eventASggregator)
        {
            _eventASggregator = eventASggregator;
            Initialize();
        }
        public ValuationOfNetAssetsTableAdapter Adapter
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
        /// <summary>
        /// Определяет наличие ошибок.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return _stability.IsNotNull() && _stability.HasErrors;
            }
        }
        /// <summary>
        /// Определяет ошибки.
        /// </summary>
        /// <value>Список ошибок.</value>
        public IEnumerable<string> Errors
        {
            get
            {
                return _stability.With(e => e.Errors);
            }
        }

        /// <summary>
        /// Fixed explanatory text read from the analysis resources.
        /// </summary>
        public string Annotation
        {
            get
            {
                return LANBEREL.Resources.Analysis.Text.Report_ValuationOfNetAssetsText;
            }
        }

        private bool _isBusy;
        /// <summary>
        /// Признак выполнения фоновой операции.
        /// </summary>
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
        /// <summary>
        /// Признак того, что навигация на модуль доступна.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // False, so Prism does not reuse this instance and creates a new view model when
            // navigating here.
            return false;
        }

        /// <summary>
        /// Позволяет выполнить дополнительные действия перед подтверждением перехода на этот модуль.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            Unsubscribe();
        }

        /// <summary>
        /// Срабатывает по завершению навигации на страницу модуля.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
        public bool KeepAlive 
        {
            get 
            {
                // False, so Prism removes the view from the region when it is deactivated.
                return false;
            }
        }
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
            // After the analysis node changes, this instance stops listening for document changes.
            Unsubscribe();
        }

        private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }
            // The token is captured in a local because _cts is replaced by the next request. The
            // UI callback checks the token of its own request, so a result that finishes after a
            // newer request started is dropped.
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                return arg.Calculator.GetReport<ИСтоимостьАктивов>();
            }, _cts.Token).ContinueWith(t =>
            {
                if (t.IsCanceled)
                {
                    return;
                }
                if (t.IsFaulted)
                {
                    // A failed calculation is reported through ApplicationErrorEvent with the
                    // task's AggregateException, and nothing on this view changes.
                    _eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
                    return;
                }
                var stability = t.Result;
                ValuationOfNetAssetsTableAdapter adapter = null;
                if (!stability.HasErrors)
                {
                    // The adapter is built here, off the UI thread, and only for a report without
                    // errors.
                    adapter = new ValuationOfNetAssetsTableAdapter(stability.Table);
                }
                if (t.IsCanceled)
                {
                    return;
                }
                UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }
                    _stability = stability;
                    RaisePropertyChanged(() => HasErrors);
                    RaisePropertyChanged(() => Errors);
                    // With errors, the previous table stays in place; only HasErrors and Errors
                    // change.
                    if (!HasErrors)
                    {
                        Adapter = adapter;
                    }
                }));
            }, _cts.Token).ContinueWith(t =>
            {
                // Runs once the UI update has been queued, without waiting for the update itself.
                // When the token is cancelled this step is skipped, and the newer request's chain
                // clears the flag.
                return IsBusy = false;
            }, _cts.Token);
        }
    }
}
