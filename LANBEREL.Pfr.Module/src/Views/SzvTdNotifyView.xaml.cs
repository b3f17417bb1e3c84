/*
 * Dialog view bound to the SZV-TD notification view model; it exposes that view model as the
 * signal telling the host when it may close.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public partial class SzvTdNotifyView : BaseView<ISzvTdNotifyViewModel>, INotifyCanCloseView
    {
        public SzvTdNotifyView(ISzvTdNotifyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
