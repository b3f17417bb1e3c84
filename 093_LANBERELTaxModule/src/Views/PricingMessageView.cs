using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IPricingMessageViewModel.
    /// </summary>
    public class PricingMessageView : BaseView<IPricingMessageViewModel>
    {
        public PricingMessageView(IPricingMessageViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
