/*
 * View for an exchange comment. It only initializes its markup and hands the model to BaseView.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Комментарий к обмену с ПФР.
    /// </summary>
    public partial class PfrExchangeCommentView : BaseView<IPfrExchangeCommentViewModel>
    {
        public PfrExchangeCommentView(IPfrExchangeCommentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
