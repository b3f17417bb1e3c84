using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ListDocumentsFilterView.xaml
    /// </summary>
    public partial class ListDocumentsFilterView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListDocumentsFilterView" /> class.
        /// </summary>
        public ListDocumentsFilterView(IListDocumentsFilterViewModel viewModel)
            : base(viewModel)
        {
            // The view model is handed to the base class before the XAML loads, so bindings
            // resolve against it as soon as the markup is built.
            this.InitializeComponent();
        }
    }
}
