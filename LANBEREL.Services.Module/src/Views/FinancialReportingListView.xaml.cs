using System.Windows.Controls;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление раздела бухгалтерской отчетности: поиск, фильтр и список полученной отчетности
    /// </summary>
    public partial class FinancialReportingListView : UserControl
    {
        public FinancialReportingListView()
        {
            InitializeComponent();
        }
    }
}
