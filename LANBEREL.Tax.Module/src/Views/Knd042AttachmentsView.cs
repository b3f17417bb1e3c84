/*
 * Receives its view model by constructor injection, hands it to BaseView, then builds the controls
 * defined in markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IKnd042AttachmentsViewModel.
    /// </summary>
    public partial class Knd042AttachmentsView : BaseView<IKnd042AttachmentsViewModel>
    {
        public Knd042AttachmentsView(IKnd042AttachmentsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
