/*
 * WPF view for the update list; it passes its view model to the base class and then loads its
 * XAML.
 */
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateCenterUpdatesView.xaml
    /// </summary>
    public partial class UpdateCenterUpdatesView : BaseView<IUpdateCenterUpdatesViewModel>
    {
        public UpdateCenterUpdatesView(IUpdateCenterUpdatesViewModel viewModel) : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
