using LANBEREL.Tax.DAL.Entities;
using System.Windows.Controls;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// Builds the view for the "Forms" tab of a document.
    /// </summary>
    public interface IOrderFillingFactory
    {
        /// <summary>
        /// Создать представление вкладки "Формы"
        /// </summary>
        /// <param name="document">Документ</param>
        System.Windows.Controls.UserControl CreateOrderFillingsView(IDocument document);
    }
}
