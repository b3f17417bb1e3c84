/*
 * Holds the chart-wide configuration and per-parameter diagram settings, keyed by a string name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FinancialAnalysis.LogicLayer.Chart
{
    public interface IAnalysisChartConfiguration
    {
        ChartConfiguration ChartConfiguration { get; }

        Dictionary<string, DiagramConfig> ParamsConfig { get; }
    }
}
