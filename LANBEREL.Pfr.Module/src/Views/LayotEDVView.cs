/*
 * Code-behind for the EVD layout view. It takes its view model through the constructor, hands it
 * to BaseView and then loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Макет ЭДВ.
    /// </summary>
    public partial class LayotEDVView : BaseView<ILayotEDVViewModel>
    {
        public LayotEDVView(ILayotEDVViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
