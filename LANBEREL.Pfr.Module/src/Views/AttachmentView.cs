/*
 * Code-behind for the PFR exchange attachment view: it hands its view model to BaseView and loads
 * the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Вложение обмена ПФР.
    /// </summary>
    public partial class AttachmentView : BaseView<IAttachmentViewModel>
    {
        public AttachmentView(IAttachmentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
