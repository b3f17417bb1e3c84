/*
 * Code-behind for the sent-documents summary view: it passes the injected view model to BaseView
 * and loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для SummarySentDocumentsListView.xaml
    /// </summary>
    public partial class SummarySentDocumentsListView : BaseView<ISummarySentDocumentsListViewModel>
    {
        public SummarySentDocumentsListView(ISummarySentDocumentsListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
