/*
 * Code-behind for the header navigation view: it hands the injected view model to BaseView and
 * then loads the XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
    public partial class HeaderNavigationView : BaseView<IHeaderNavigationViewModel>
    {
        public HeaderNavigationView(IHeaderNavigationViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
