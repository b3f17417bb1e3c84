/*
 * Code-behind for the XML document view: it hands the injected view model to the base view and
 * loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
    /// <summary>
    /// Interaction logic for TalrefenXmlDocumentView.xaml
    /// </summary>
    public partial class TalrefenXmlDocumentView : BaseView<ITalrefenXmlDocumentViewModel>
    {
        public TalrefenXmlDocumentView(ITalrefenXmlDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
