/*
 * Code-behind that takes its view model through the constructor, passes it to the base view and
 * loads the XAML markup.
 */
namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxAdditionalDocumentView.xaml
    /// </summary>
    public partial class TaxAdditionalDocumentView
    {
        public TaxAdditionalDocumentView(ITaxAdditionalDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }            
    }
}
