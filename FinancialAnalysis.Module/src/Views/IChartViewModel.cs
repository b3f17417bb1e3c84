using System.Collections.Generic;
using System.Windows.Media;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Chart view model. Init must run before the legend or the image is meaningful.
    /// </summary>
    public interface IChartViewModel : IWithCommandsViewModel
    {
        /// <summary>
        /// Получение описания для легенды 
        /// </summary>
        IEnumerable<IRowAdapter> Legend { get; }

        /// <summary>
        /// Получение изображения диаграммы
        /// </summary>
        ImageSource ChartCanvas { get; }

        /// <summary>
        /// Получение/установление ширины диаграммы
        /// </summary>
        double ChartWidth { get; set; }

        /// <summary>
        /// Получение/установление высоты диаграммы
        /// </summary>
        double ChartHeight { get; set; }

        /// <summary>
        /// Инициализация модели для формирования диаграммы
        /// </summary>
        /// <param name="infoDescription">описание шаблона рядов для формирования диаграммы</param>
        /// <param name="lowerScale">Значения для нижней шкалы</param>
        void Init(Dictionary<FinancialAnalysis.LogicLayer.Chart.DiagrammInfo, string> infoDescription, string[] lowerScale);
    }
}
