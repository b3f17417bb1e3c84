/*
 * Collects diagram data through UpdateDiagramm, then Paint renders the diagrams into a single WPF
 * ImageSource.
 */
using System.Windows.Media;

namespace FinancialAnalysis.LogicLayer.Chart
{
    public interface IChartPainter
    {
        void UpdateDiagramm(DiagrammInfo diagramm);

        /// <summary>
        /// Рисует диаграммы
        /// </summary>
        /// <returns></returns>
        ImageSource Paint();
    }
}
