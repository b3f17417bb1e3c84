/*
 * Code-behind of a view that takes its IExchangeDetailsViewModel in the constructor, passes it to
 * BaseView and then builds its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IExchangeDetailsViewModel.
    /// </summary>
    public partial class ExchangeDetailsView : BaseView<IExchangeDetailsViewModel>
    {
        public ExchangeDetailsView(IExchangeDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
