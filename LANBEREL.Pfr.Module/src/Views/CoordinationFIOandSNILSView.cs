/*
 * Code-behind for the FIO and SNILS reconciliation view: it hands its view model to BaseView and
 * then loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Сверка ФИО и СНИЛС.
    /// </summary>
    public partial class CoordinationFIOandSNILSView : BaseView<ICoordinationFIOandSNILSViewModel>
    {
        public CoordinationFIOandSNILSView(ICoordinationFIOandSNILSViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
