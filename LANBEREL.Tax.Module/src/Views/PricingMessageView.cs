/*
 * Takes its view model through the constructor, passes it to BaseView, then builds the controls
 * defined in markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IPricingMessageViewModel.
    /// </summary>
    public partial class PricingMessageView : BaseView<IPricingMessageViewModel>
    {
        public PricingMessageView(IPricingMessageViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
