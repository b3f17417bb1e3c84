/*
 * Code-behind for the pension assignment view. It receives its view model, passes it to BaseView
 * and then loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Назначение пенсии.
    /// </summary>
    public partial class PensionAssignmenView : BaseView<IPensionAssignmenViewModel>
    {
        public PensionAssignmenView(IPensionAssignmenViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
