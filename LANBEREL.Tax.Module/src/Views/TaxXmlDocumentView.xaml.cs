/*
 * Hosts the tax XML document view. The constructor passes the supplied view model to the base view
 * and then loads the XAML-defined layout.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxXmlDocumentView.xaml
    /// </summary>
    public partial class TaxXmlDocumentView : BaseView<ITaxXmlDocumentViewModel>
    {
        public TaxXmlDocumentView(ITaxXmlDocumentViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
