/*
 * Takes its view model through the constructor, passes it to BaseView, then builds the controls
 * defined in markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IRequisitesViewModel.
    /// </summary>
    public partial class RequisitesView : BaseView<IRequisitesViewModel>
    {
        public RequisitesView(IRequisitesViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
