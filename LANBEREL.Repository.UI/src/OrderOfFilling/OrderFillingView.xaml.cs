using System.Windows.Controls;

namespace LANBEREL.Repository.UI.OrderOfFilling
{
    /// <summary>
    /// Представление формы заполнения: показывает текущую форму заполнения модели представления.
    /// </summary>
    public partial class OrderFillingView : UserControl
    {
        public OrderFillingView()
        {
            InitializeComponent();
        }
    }
}
