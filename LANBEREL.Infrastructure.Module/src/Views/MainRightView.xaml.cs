/*
 * Code-behind for the right main view; KeepAlive keeps this instance alive in its Prism region
 * after it is deactivated.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Infrastructure.Module.Views
{
    [RegionMemberLifetime(KeepAlive = true)]
    public partial class MainRightView : BaseView<IMainRightViewModel>
    {
        public MainRightView(IMainRightViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
