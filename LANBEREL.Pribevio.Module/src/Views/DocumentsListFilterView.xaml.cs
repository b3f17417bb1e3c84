/*
 * Code-behind that receives its view model through the constructor, passes it to BaseView, then
 * loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Interaction logic for DocumentsListFilterView.xaml
    /// </summary>
    public partial class DocumentsListFilterView : BaseView<IPribevioDocumentsListFilterViewModel>
    {
        public DocumentsListFilterView(IPribevioDocumentsListFilterViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
