/*
 * WPF view hosting the update center; it hands its view model to the base class and loads its
 * XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateCenterView.xaml
    /// </summary>
    public partial class UpdateCenterView : BaseView<IUpdateCenterViewModel>
    {
        public UpdateCenterView(IUpdateCenterViewModel viewModel) : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
