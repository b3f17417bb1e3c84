using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection.Attributes;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для PassReportingFromMainPageView.xaml
    /// </summary>
    [SortOrderPriority(1)] 
    public partial class PassReportingFromMainPageView : BaseView<IPassReportingFromMainPageViewModel>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="PassReportingFromMainPageView"/>.
        /// </summary>
        /// <param name="viewModel">Модель представления страницы  передачи отчетности.</param>
        public PassReportingFromMainPageView(IPassReportingFromMainPageViewModel viewModel) : 
            base(viewModel) 
        {
            InitializeComponent();
        }
    }
}
