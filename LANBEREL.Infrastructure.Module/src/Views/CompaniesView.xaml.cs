using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Компании
    /// </summary>
    public partial class CompaniesView : BaseView<ICompaniesViewModel>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="viewModel">Модель представления страницы компаний</param>
        public CompaniesView(ICompaniesViewModel viewModel)
            : base(viewModel)
        {
            // The view only hosts the filter content control; all behaviour is in the view model
            // passed to the base view.
            InitializeComponent();
        }
    }
}
