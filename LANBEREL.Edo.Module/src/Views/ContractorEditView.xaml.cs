/*
 * Code-behind for the contractor edit view: it hands the view model to BaseView, and on every
 * Loaded event it checks RequisitesParamsCheker.
 */
namespace LANBEREL.Edo.Module.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using LANBEREL.Utility.MVVM;

    internal partial class ContractorEditView : BaseView<IContractorEditViewModel>
    {
        public ContractorEditView(IContractorEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ContractorEditView_Loaded);
        }

        /// <summary>
        /// WPF can raise Loaded more than once, for example after the view is re-attached, so the
        /// box is checked again each time.
        /// </summary>
        void ContractorEditView_Loaded(object sender, RoutedEventArgs e)
        {
            RequisitesParamsCheker.IsChecked = true;
        }
    }
}
