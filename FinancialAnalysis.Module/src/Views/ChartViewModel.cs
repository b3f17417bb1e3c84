/*
 * Chart view model that keeps a legend of diagram rows and builds a chart painter from a
 * ChartConfiguration once Init is called. It exposes the painted image as ChartCanvas. Size
 * changes write into the same configuration object given to the painter configurator and raise
 * ChartCanvas again. The UpdateLegend command passes a DiagrammInfo to the painter and refreshes
 * both the image and the command state. The painter is only assigned in Init, so Init has to run
 * first.
 */
namespace FinancialAnalysis.Module.Views
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using FinancialAnalysis.LogicLayer.Chart;
    using FinancialAnalysis.LogicLayer.Shared;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;
    using System.Collections.Generic;

    internal class ChartViewModel : WithCommandsViewModel, IChartViewModel
    {
        private ChartConfiguration _chartConfiguration;
        private IChartPainterConfigurator _chartPainterConfigurator;
        private IChartPainter _painter;

        private double _chartWidth;
        private double _chartHeight;

        private ObservableCollection<IRowAdapter> _legend;
        private DelegateCommand<DiagrammInfo> _updateCommand;

        public ChartViewModel(IAnalysisChartConfiguration configuration, IChartPainterConfigurator chartPainterConfigurator)
        {
            _chartConfiguration = configuration.ChartConfiguration;

            _chartPainterConfigurator = chartPainterConfigurator;

            _legend = new ObservableCollection<IRowAdapter>();

            // Registered under the key UpdateLegend in the inherited command dictionary; CanUpdate
            // is checked against the legend rows that Init fills.
            _updateCommand = new DelegateCommand<DiagrammInfo>(this.OnUpdateLegend, this.CanUpdate);
            this._commands["UpdateLegend"] = _updateCommand;
        }

        public IEnumerable<IRowAdapter> Legend
        {
            get
            {
                return _legend;
            }
        }

        public System.Windows.Media.ImageSource ChartCanvas
        {
            get
            {
                // Paints on every read, so each ChartCanvas change notification yields a fresh
                // image from the painter's current state.
                return _painter.With(e => e.Paint());
            }
        }

        public double ChartWidth
        {
            get
            {
                return _chartWidth;
            }
            set
            {
                _chartWidth = value;

                this.RaisePropertyChanged(() => this.ChartWidth);
                this.UpdateChart();
            }
        }

        public double ChartHeight
        {
            get
            {
                return _chartHeight;
            }
            set
            {
                _chartHeight = value;

                this.RaisePropertyChanged(() => this.ChartHeight);
                this.UpdateChart();
            }
        }

        public void Init(Dictionary<DiagrammInfo, string> infoDescription, string[] lowerScale)
        {
            FillLegend(infoDescription);

            _chartPainterConfigurator.SetChartConfig(_chartConfiguration);
            _chartPainterConfigurator.SetLowerScale(lowerScale);
            // Diagrams are registered in the dictionary's enumeration order, the same order
            // FillLegend used for the legend rows.
            _painter = _chartPainterConfigurator.RegistrateDiagramms(infoDescription.Select(e => e.Key).ToList());

            this.RaisePropertyChanged(() => ChartCanvas);
            // Re-evaluates CanUpdate now that the legend holds new rows.
            _updateCommand.RaiseCanExecuteChanged();
        }

        private void FillLegend(Dictionary<DiagrammInfo, string> infoDescription)
        {
            _legend.Clear();

            foreach (var info in infoDescription)
            {
                var adapter = new RowAdapter();
                adapter["info"] = info.Key;
                adapter["description"] = info.Value;

                _legend.Add(adapter);
            }
        }

        private void UpdateChart()
        {
            // A zero width or height leaves the configuration untouched and raises nothing, so the
            // canvas size is only written once both sides are nonzero.
            if (ChartWidth == 0 || ChartHeight == 0) return;

            _chartConfiguration.CanvasWidth = ChartWidth;
            _chartConfiguration.CanvasHeight = ChartHeight;

            this.RaisePropertyChanged(() => ChartCanvas);
        }

        private void OnUpdateLegend(DiagrammInfo info)
        {
            _painter.UpdateDiagramm(info);

            this.RaisePropertyChanged(() => ChartCanvas);
            _updateCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// An entry that is not visible can always be updated; a visible one is blocked only when
        /// it is the sole visible legend entry. With three entries and just one visible, the count
        /// is 1 and the command is disabled for that entry; with two visible, either can be
        /// updated.
        /// </summary>
        private bool CanUpdate(DiagrammInfo info)
        {
            if (!info.IsVisible) return true;

            return (this._legend.Count(e => (e["info"] as DiagrammInfo).IsVisible) != 1);
        }
    }
}
