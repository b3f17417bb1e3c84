namespace LANBEREL.CalviNia.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Interaction logic for CalviNiaFilterDocumentsListView.xaml
    /// </summary>
    internal partial class CalviNiaFilterDocumentsListView : BaseView<ICalviNiaFilterDocumentsListViewModel>
    {
        public CalviNiaFilterDocumentsListView(ICalviNiaFilterDocumentsListViewModel viewModel)
            : base(viewModel)
        {
            // Required to initialize variables
            this.InitializeComponent();
        }
    }
}
