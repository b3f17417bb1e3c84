/*
 * Code-behind for the received INN list, which passes the injected view model to BaseView before
 * loading its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление списка полученных ИНН
    /// </summary>
    public partial class ReceivedINNView : BaseView<IReceivedINNViewModel>
    {
        public ReceivedINNView(IReceivedINNViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
