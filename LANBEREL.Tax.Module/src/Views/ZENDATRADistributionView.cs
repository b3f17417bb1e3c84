/*
 * WPF view for the distribution screen: it takes the distribution view model through its
 * constructor, hands it to the BaseView base, and then loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IFNSDistributionViewModel.
    /// </summary>
    public partial class ZENDATRADistributionView : BaseView<IFNSDistributionViewModel>
    {
        public ZENDATRADistributionView(IFNSDistributionViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
