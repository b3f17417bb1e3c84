/*
 * Code-behind for the private cabinets section, which passes the injected view model to BaseView
 * and then loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление раздела личных кабинетов
    /// </summary>
    public partial class PrivateCabinetsView : BaseView<IPrivateCabinetsViewModel>
    {
        public PrivateCabinetsView(IPrivateCabinetsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
