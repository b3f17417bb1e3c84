using System.Windows.Controls;
using LANBEREL.Fsrar.DAL.Entities;

namespace LANBEREL.Fsrar.Module
{
    /// <summary>
    /// Интерфейс фабрики представления формы заполнения
    /// </summary>
    public interface IOrderFillingFactory
    {
        /// <summary>
        /// Создать представление формы заполнения по сокращенной отчетной форме
        /// </summary>
        /// <param name="reportInfo">Сокращенная информация об отчетной форме</param>
        /// <returns>Представление формы заполнения </returns>
        UserControl CreateOrderFillingsView(IReportInfo reportInfo);
    }
}
