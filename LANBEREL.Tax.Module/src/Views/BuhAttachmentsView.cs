/*
 * Code-behind of a view that takes its IBuhAttachmentsViewModel in the constructor, passes it to
 * BaseView and then builds its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IBuhAttachmentsViewModel.
    /// </summary>
    public partial class BuhAttachmentsView : BaseView<IBuhAttachmentsViewModel>
    {
        public BuhAttachmentsView(IBuhAttachmentsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
