/*
 * Code-behind for the tax document view: it passes the injected view model to BaseView and loads
 * the XAML.
 */
using LANBEREL.Utility.MVVM;

using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Tax.Module.Views
{
    public partial class TaxDocumentView : BaseView<ITaxDocumentViewModel>
    {
        public TaxDocumentView(ITaxDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
