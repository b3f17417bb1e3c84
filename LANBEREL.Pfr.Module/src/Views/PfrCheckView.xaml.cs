/*
 * Code-behind that loads the check-results XAML and passes its view model to the base view.
 */
namespace LANBEREL.Pfr.Module.Views {
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// PfrCheckView.xaml 的交互逻辑
    /// </summary>
    public partial class PfrCheckView : BaseView<IPfrCheckViewModel> {
        public PfrCheckView(IPfrCheckViewModel viewModel) : base(viewModel) {
            InitializeComponent();
        }
    }
}
