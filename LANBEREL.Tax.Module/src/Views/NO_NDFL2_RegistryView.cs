/*
 * The view model comes in through the constructor and goes to BaseView; InitializeComponent then
 * builds the controls defined in markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of INO_NDFL2_RegistryViewModel.
    /// </summary>
    public partial class NO_NDFL2_RegistryView : BaseView<INO_NDFL2_RegistryViewModel>
    {
        public NO_NDFL2_RegistryView(INO_NDFL2_RegistryViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
