/*
 * Shows IResponceViewModel: the constructor hands the model to BaseView, then InitializeComponent
 * loads the view's markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IResponceViewModel.
    /// </summary>
    public partial class ResponceView : BaseView<IResponceViewModel>
    {
        public ResponceView(IResponceViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
