/*
 * Code-behind view that takes its view model through the constructor and passes it to the generic
 * base view.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary> Логика взаимодействия для PassReportingView.xaml </summary>
    public partial class PassReportingView : BaseView<IPassReportingViewModel>
    {
        #region Constructor

        /// <summary>
        /// The base constructor runs first, so the view model is passed on before
        /// InitializeComponent builds the XAML controls.
        /// </summary>
        public PassReportingView(IPassReportingViewModel viewModel) : base(viewModel) { InitializeComponent(); }

        #endregion
    }
}
