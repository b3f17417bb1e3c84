namespace LANBEREL.CalviNia.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Interaction logic for CalviNiaDocumentDetailsView.xaml
    /// </summary>
    internal partial class CalviNiaDocumentDetailsView : BaseView<ICalviNiaDocumentDetailsViewModel>
    {
        public CalviNiaDocumentDetailsView(ICalviNiaDocumentDetailsViewModel viewModel)
            : base(viewModel)
        {
            // Required to initialize variables
            this.InitializeComponent();
        }
    }
}
