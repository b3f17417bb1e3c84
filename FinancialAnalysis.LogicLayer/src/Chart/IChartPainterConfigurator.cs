/*
 * Configures a painter with a chart configuration and lower-scale labels; registering the diagrams
 * returns the IChartPainter.
 */
using System.Collections.Generic;

namespace FinancialAnalysis.LogicLayer.Chart
{
    public interface IChartPainterConfigurator
    {
        void SetChartConfig(ChartConfiguration configuration);

        void SetLowerScale(params string[] values);

        IChartPainter RegistrateDiagramms(IEnumerable<DiagrammInfo> diagramms);
    }
}
