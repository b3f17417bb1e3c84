/*
 * Code-behind of a view that takes its IExchangeCommentViewModel in the constructor, passes it to
 * BaseView and then builds its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IExchangeCommentViewModel.
    /// </summary>
    public partial class ExchangeCommentView : BaseView<IExchangeCommentViewModel>
    {
        public ExchangeCommentView(IExchangeCommentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
