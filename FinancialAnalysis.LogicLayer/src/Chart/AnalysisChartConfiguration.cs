/*
 * Loads chart layout and per-series drawing settings from a WPF resource dictionary at a given
 * URI, and loads nothing until a property is first read. ChartConfiguration holds canvas size,
 * margins, padding ratios, row count and styles, and DiagramConfig holds the brush and styles for
 * one plotted series. AnalysisChartConfiguration chains three lazy values so the dictionary is
 * loaded once, and both the "ChartConfig" entry and the set of DiagramConfig entries are read from
 * that same instance.
 */
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.Utility.Lazy;

namespace FinancialAnalysis.LogicLayer.Chart
{
    public class ChartConfiguration
    {
        public double CanvasWidth { get; set; }
        public double CanvasHeight { get; set; }
        public Thickness CanvasMargin { get; set; }
        public double BoundaryLineRatio { get; set; }
        public double BoundaryLineOffsetRatio { get; set; }
        public double TopPaddingRatio { get; set; }
        public double BottomPaddingRatio { get; set; }
        /// <summary>
        /// Outer size is the canvas plus both margins, e.g. canvas width 400 with left and right
        /// margins of 10 gives 420; Height adds top and bottom in the same way.
        /// </summary>
        public double Width { get { return CanvasWidth + CanvasMargin.Left + CanvasMargin.Right; } }
        public double Height { get { return CanvasHeight + CanvasMargin.Top + CanvasMargin.Bottom; } }
        public int RowsCount { get; set; }
        public System.Windows.Style CoordinateGridStyle { get; set; }
        public System.Windows.Style ParamsStyle { get; set; }
        public string ParamsFormat { get; set; }
        public System.Windows.Media.Brush Background { get; set; }
    }

    public class DiagramConfig
    {
        public System.Windows.Media.Brush Brush { get; set; }
        public System.Windows.Style LineStyle { get; set; }
        public System.Windows.Style BoundaryLineStyle { get; set; }
        public System.Windows.Style JoinStyle { get; set; }
    }

    public class AnalysisChartConfiguration : IAnalysisChartConfiguration
    {
        private Lazy<ResourceDictionary>  _resActivator;
        private Lazy<ChartConfiguration> _chartconfigurationActivator;
        private Lazy<Dictionary<string, DiagramConfig>> _diagramsConfigurationActivator;

        public AnalysisChartConfiguration(System.Uri resUri)
        {
            _resActivator = new Lazy<ResourceDictionary>(()=>LoadDictionary(resUri));
            // The entry is cast directly, so a "ChartConfig" value of another type throws on first
            // access of ChartConfiguration.
            _chartconfigurationActivator = new Lazy<ChartConfiguration>(() => (ChartConfiguration)_resActivator.Value["ChartConfig"]);
            // This lazy value reads _resActivator.Value, so whichever property is read first
            // triggers the single dictionary load.
            _diagramsConfigurationActivator = new Lazy<Dictionary<string, DiagramConfig>>(LoadDiagramsConfig);
        }

        private Dictionary<string, DiagramConfig> LoadDiagramsConfig()
        {
            var diagramsConfig = new Dictionary<string, DiagramConfig>();
            foreach (System.Collections.DictionaryEntry entry in _resActivator.Value)
            {
                // Entries of other types, including the ChartConfig entry itself, yield null here
                // and are skipped.
                var diagramConfig = entry.Value as DiagramConfig;

                if (diagramConfig.IsNotNull())
                    diagramsConfig[System.Convert.ToString(entry.Key)] = diagramConfig;
            }

            return diagramsConfig;
        }

        private ResourceDictionary LoadDictionary(System.Uri resUri)
        {
            // Setting Source loads the XAML at the URI, and a load failure surfaces on first
            // access of either public property.
            return new System.Windows.ResourceDictionary 
                {
                    Source = resUri
                };
        }

        public ChartConfiguration ChartConfiguration
        {
            get{return _chartconfigurationActivator.Value;}
        }

        public Dictionary<string, DiagramConfig> ParamsConfig
        {
            get { return _diagramsConfigurationActivator.Value; }
        }
    }
}
