/*
 * Binds the online documents view to its view model through the base view, then loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class IonOnlineDocumentsView : BaseView<IIonOnlineDocumentsViewModel>
    {
        public IonOnlineDocumentsView(IIonOnlineDocumentsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
