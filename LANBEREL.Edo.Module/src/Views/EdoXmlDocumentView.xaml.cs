/*
 * Hosts the XML document view model through BaseView and loads the view's XAML markup.
 */
using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Utility.MVVM;
using System.Windows.Controls;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoXmlDocumentView : BaseView<IEdoXmlDocumentViewModel>
    {
        public EdoXmlDocumentView(IEdoXmlDocumentViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
