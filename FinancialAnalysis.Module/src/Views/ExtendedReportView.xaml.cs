namespace FinancialAnalysis.Module.Views
{
    using System.Windows.Controls;

    using Microsoft.Practices.Unity;

    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Страница окна "Анализ финансового состояния".
    /// </summary>
    public partial class ExtendedReportView : BaseView<ExtendedReportViewModel>
    {
        /// <summary>
        /// Начальный конструктор для класса <see cref="ExtendedReportView"/>.
        /// </summary>
        public ExtendedReportView(ExtendedReportViewModel viewModel)
            : base(viewModel)
        {
            // Loads the XAML markup for this page.
            this.InitializeComponent();
        }
    }
}
