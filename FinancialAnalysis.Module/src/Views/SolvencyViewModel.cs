/*
 * Computes a solvency report in the background whenever the financial stability documents change,
 * and exposes it either as errors or as tables of years. SolvencyViewModel subscribes to two
 * aggregator events at construction. Each document change cancels the previous request, runs the
 * calculator on a task and hands the result to the UI thread, where it becomes _report and, if it
 * has no errors, a new SolvencyTableAdapter. The subscriptions end when the view is left or the
 * analysis node changes. SolvencyTableAdapter orders report rows newest year first, groups them
 * into tables padded with year-only columns, and pairs each table with its changes up to the
 * newest year.
 */
namespace FinancialAnalysis.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency;
    using FinancialAnalysis.LogicLayer.Shared;
    using FinancialAnalysis.Module.Events;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Resources.Analysis;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;

    public class SolvencyViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventASggregator;

        /// <summary>
        /// Holds the last report accepted on the UI thread; it is null until the first calculation
        /// completes, which keeps HasErrors false and leaves Adapter unset.
        /// </summary>
        private ICompanyReport<ИПлатежеспособность> _report;

        /// <summary>
        /// Source for the newest request; each document change cancels and replaces it, so that an
        /// older, slower calculation cannot overwrite a newer result.
        /// </summary>
        private CancellationTokenSource _cts;
        private bool _isBusy;
        private SolvencyTableAdapter _adapter;

        public SolvencyViewModel(IEventAggregator eventASggregator)
        {
            _eventASggregator = eventASggregator;
            Initialize();
        }

        public SolvencyTableAdapter Adapter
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
            get { return _report.IsNotNull() && _report.HasErrors; }
        }

        public IEnumerable<string> Errors
        {
            get { return _report.With(e => e.Errors); }
        }

        public string Annotation
        {
            get { return Text.Report_SolvencyText; }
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

        /// <summary>
        /// Returning false makes Prism use a new instance instead of this one for navigation
        /// requests, and KeepAlive false lets Prism remove the view once it is deactivated.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the view drops both subscriptions, so no further calculations start for this
            // instance.
            Unsubscribe();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        private void Initialize()
        {
            SubscribeEvents();
        }

        #region EventHandlers

        private void SubscribeEvents()
        {
            _eventASggregator
                .GetEvent<FinancialStabilityDocumentsChanged>()
                .Subscribe(OnQueryChanged);

            _eventASggregator
                .GetEvent<AnalisysNodeChanged>()
                .Subscribe(OnNodeChaged);
        }

        private void Unsubscribe()
        {
            _eventASggregator
                .GetEvent<FinancialStabilityDocumentsChanged>()
                .Unsubscribe(OnQueryChanged);

            _eventASggregator
                .GetEvent<AnalisysNodeChanged>()
                .Unsubscribe(OnNodeChaged);
        }

        /// <summary>
        /// A node change ends the subscriptions, so later document changes are not computed here; a
        /// calculation already running is not cancelled and still completes.
        /// </summary>
        private void OnNodeChaged(AnalisysNodeChangedArg obj)
        {
            Unsubscribe();
        }

        private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
        {
            // Cancelling the previous source cancels its pending continuations and makes the
            // UI-thread callback below drop that request's result.
            if (_cts.IsNotNull())
            {
                _cts.Cancel();
            }

            _cts = new CancellationTokenSource();
            var token = _cts.Token;

            IsBusy = true;

            Task
                .Factory
                .StartNew(() =>
                {
                    // The report is computed on a background thread and stored into _report on
                    // the UI thread.
                    return arg.Calculator.GetReport<ИПлатежеспособность>();
                }, token)
                .ContinueWith(t =>
                {
                    // A request superseded before the calculation ran ends here without touching
                    // the view state.
                    if (t.IsCanceled)
                    {
                        return;
                    }

                    // Calculator exceptions arrive as the task's AggregateException and go to the
                    // application-wide error event instead of being rethrown.
                    if (t.IsFaulted)
                    {
                        _eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
                        return;
                    }

                    var report = t.Result;
                    SolvencyTableAdapter adapter = null;

                    // The adapter is built here, off the UI thread, and only for a report without
                    // errors; otherwise it stays null.
                    if (!report.HasErrors)
                    {
                        adapter = new SolvencyTableAdapter(report.Table);
                    }

                    if (t.IsCanceled)
                    {
                        return;
                    }

                    UIThreadDispatcher
                        .Instance
                        .BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            // Checked again on the UI thread, because a newer document change may
                            // have cancelled this request while the callback was queued; the stale
                            // report is then discarded.
                            if (token.IsCancellationRequested)
                            {
                                return;
                            }

                            _report = report;
                            RaisePropertyChanged(() => HasErrors);
                            RaisePropertyChanged(() => Errors);

                            // When the new report has errors, the previous Adapter stays in place
                            // and only the error properties change.
                            if (!HasErrors)
                            {
                                Adapter = adapter;
                            }
                        }));
                }, _cts.Token).ContinueWith(t => IsBusy = false, _cts.Token);
        }

        #endregion EventHandlers
    }

    /// <summary>
    /// Turns the solvency rows of a report into tables of year columns, each paired with a column
    /// of changes measured against the newest year.
    /// </summary>
    public class SolvencyTableAdapter : BaseViewModel
    {
        /// <summary>
        /// Number of columns a table is meant to hold; a part with a different count is padded with
        /// year-only columns.
        /// </summary>
        private const int PARTS = 2;

        public SolvencyTableAdapter(IEnumerable<ИПлатежеспособность> source)
        {
            // With an empty source the constructor returns early and Tables stays null.
            if (!source.Any())
            {
                return;
            }

            // Rows are ordered newest year first, so firstEntity is the most recent year and
            // orderedSource.Last() the earliest.
            var orderedSource = source.OrderByDescending(x => x.Год);

            var firstEntity = orderedSource.First();
            var table = orderedSource.Split(PARTS);

            // difference is how many columns the last part lacks. With PARTS 2 and a one-row last
            // part, difference is 1 and one padding column is built; a full last part gives 0.
            var difference = PARTS - table.Last().Count();
            var columns = new List<Column>(difference);
            int firstYear = orderedSource.Last().Год;
            for (int i = 0; i < difference; i++)
            {
                // Padding takes the years just before the earliest one. With firstYear 2010,
                // difference 1 adds 2009, and difference 2 adds 2008 then 2009, keeping ascending
                // order. Their metrics are all null.
                columns.Add(new Column(firstYear - difference + i));
            }

            var collection = new List<Table>();
            foreach (var part in table)
            {
                var orderedPart = new List<Column>();
                // Reversing the descending part puts its columns in ascending year order.
                foreach (var columnEntity in part.Reverse())
                {
                    orderedPart.Add(new Column(columnEntity));
                }

                // part.Last() is the earliest year in this part, so each result runs from that
                // year to the newest year of the whole source.
                var result = new ChangeResultColumn(part.Last(), firstEntity);

                // Padding goes only to parts whose size differs from PARTS, inserted in front so
                // the earlier years come first.
                if (orderedPart.Count() != PARTS)
                {
                    orderedPart.InsertRange(0, columns);
                }

                collection.Add(new Table(orderedPart, result));
            }

            Tables = new ObservableCollection<Table>(collection);
        }

        public IEnumerable<Table> Tables { get; private set; }

        public class Table : BaseViewModel
        {
            public Table(IEnumerable<Column> columns, ChangeResultColumn result)
            {
                Columns = new ObservableCollection<Column>(columns);
                Result = result;
            }

            public IEnumerable<Column> Columns { get; private set; }

            public ChangeResultColumn Result { get; private set; }
        }

        /// <summary>
        /// Each change is second minus first: an Л1 of 1.5 in the first row and 2.0 in the second
        /// gives an ИзмененияЛ1 of 0.5.
        /// </summary>
        public class ChangeResultColumn : BaseViewModel
        {
            public ChangeResultColumn(ИПлатежеспособность firstColumnEntity, ИПлатежеспособность secondColumnEntity)
            {
                ГодНачало = firstColumnEntity.Год;
                ГодКонец = secondColumnEntity.Год;

                ИзмененияЛ1 = secondColumnEntity.Л1 - firstColumnEntity.Л1;
                ИзмененияЛ2 = secondColumnEntity.Л2 - firstColumnEntity.Л2;
                ИзмененияЛ3 = secondColumnEntity.Л3 - firstColumnEntity.Л3;
                ИзмененияЛ4 = secondColumnEntity.Л4 - firstColumnEntity.Л4;
                ИзмененияЛ5 = secondColumnEntity.Л5 - firstColumnEntity.Л5;
                ИзмененияЛ6 = secondColumnEntity.Л6 - firstColumnEntity.Л6;
                ИзмененияЛ7 = secondColumnEntity.Л7 - firstColumnEntity.Л7;

                // Л8 and Л9 can be missing; their change is set only when both rows have a value,
                // and otherwise stays null.
                if (secondColumnEntity.Л8.HasValue && firstColumnEntity.Л8.HasValue)
                {
                    ИзмененияЛ8 = secondColumnEntity.Л8.Value - firstColumnEntity.Л8.Value;
                }

                if (secondColumnEntity.Л9.HasValue && firstColumnEntity.Л9.HasValue)
                {
                    ИзмененияЛ9 = secondColumnEntity.Л9.Value - firstColumnEntity.Л9.Value;
                }
            }

            public int ГодНачало { get; private set; }

            public int ГодКонец { get; private set; }

            public double ИзмененияЛ1 { get; private set; }

            public double ИзмененияЛ2 { get; private set; }

            public double ИзмененияЛ3 { get; private set; }

            public double ИзмененияЛ4 { get; private set; }

            public double ИзмененияЛ5 { get; private set; }

            public double ИзмененияЛ6 { get; private set; }

            public double ИзмененияЛ7 { get; private set; }

            public double? ИзмененияЛ8 { get; private set; }

            public double? ИзмененияЛ9 { get; private set; }
        }

        /// <summary>
        /// One year of metrics. The row constructor copies each value, while the year-only
        /// constructor makes a padding column whose metrics stay null, hence the nullable Л1 to Л7.
        /// </summary>
        public class Column : BaseViewModel
        {
            public Column(ИПлатежеспособность columnEntity)
            {
                Год = columnEntity.Год;
                Л1 = columnEntity.Л1;
                Л2 = columnEntity.Л2;
                Л3 = columnEntity.Л3;
                Л4 = columnEntity.Л4;
                Л5 = columnEntity.Л5;
                Л6 = columnEntity.Л6;
                Л7 = columnEntity.Л7;
                Л8 = columnEntity.Л8;
                Л9 = columnEntity.Л9;
            }

            public Column(int год)
            {
                Год = год;
            }

            public int Год { get; private set; }

            public double? Л1 { get; private set; }

            public double? Л2 { get; private set; }

            public double? Л3 { get; private set; }

            public double? Л4 { get; private set; }

            public double? Л5 { get; private set; }

            public double? Л6 { get; private set; }

            public double? Л7 { get; private set; }

            public double? Л8 { get; private set; }

            public double? Л9 { get; private set; }
        }
    }
}
