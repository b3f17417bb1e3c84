/*
 * Code-behind that receives the exchange comment view model by injection, passes it to the base
 * view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IExchangeCommentViewModel.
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
