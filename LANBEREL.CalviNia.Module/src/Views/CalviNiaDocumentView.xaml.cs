/*
 * WPF view for the document screen; it passes its view model to the BaseView constructor, then
 * loads the layout defined in XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.CalviNia.Module.Views
{
    /// <summary>
    /// Interaction logic for CalviNiaDocumentView.xaml
    /// </summary>
    internal partial class CalviNiaDocumentView : BaseView<ICalviNiaDocumentViewModel>
    {
        public CalviNiaDocumentView(ICalviNiaDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
