/*
 * Code-behind for the documents list that sizes its page from the window's starting height.
 */
namespace LANBEREL.CalviNia.Module.Views
{
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Interaction logic for CalviNiaDocumentsListView.xaml
    /// </summary>
    internal partial class CalviNiaDocumentsListView : BaseView<ICalviNiaDocumentsListViewModel>
    {
        public CalviNiaDocumentsListView(ICalviNiaDocumentsListViewModel viewModel,IApplicationState appState)
            : base(viewModel)
        {
            // A start height of 976 gives floor((976 - 276) / 70) = 10 items per page.
            viewModel.ItemsPerPage = System.Convert.ToInt32(System.Math.Floor((appState.WindowStartHeight - 276) / 70));
            // Required to initialize variables
            this.InitializeComponent();
        }
    }
}
