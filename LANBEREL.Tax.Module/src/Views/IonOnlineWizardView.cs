/*
 * Takes its view model through the constructor, passes it to BaseView, then builds the controls
 * defined in markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IIonOnlineWizardViewModel.
    /// </summary>
    public partial class IonOnlineWizardView : BaseView<IIonOnlineWizardViewModel>
    {
        public IonOnlineWizardView(IIonOnlineWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
