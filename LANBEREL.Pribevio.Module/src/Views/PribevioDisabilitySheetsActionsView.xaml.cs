/*
 * Code-behind for a view that passes its injected view model to the base view and then loads its
 * XAML markup.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Pribevio.Module.Views
{
    public partial class PribevioDisabilitySheetsActionsView : BaseView<PribevioDisabilitySheetsActionsViewModel>
    {
        public PribevioDisabilitySheetsActionsView(PribevioDisabilitySheetsActionsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
