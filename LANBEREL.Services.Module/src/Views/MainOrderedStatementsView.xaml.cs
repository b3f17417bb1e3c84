using System.Windows.Controls;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление раздела заказанных выписок: фильтр и список
    /// </summary>
    public partial class MainOrderedStatementsView : UserControl
    {
        public MainOrderedStatementsView()
        {
            InitializeComponent();
        }
    }
}
