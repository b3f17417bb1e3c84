/*
 * Code-behind for the attachments list view that passes its view model to the base view and builds
 * the layout defined in XAML.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System.Windows.Controls;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxRequirementAttachmentsListView.xaml
    /// </summary>
    internal partial class TaxRequirementAttachmentsListView : BaseView<ITaxRequirementAttachmentsListViewModel>
    {
        public TaxRequirementAttachmentsListView(ITaxRequirementAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
