using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для UnloadDocumentsFilterView.xaml
    /// </summary>
    public partial class UnloadDocumentsFilterView : BaseView<IUnloadDocumentsFilterViewModel>
    {
        /// <summary>
        /// The view model is supplied by the container and bound through the base view.
        /// </summary>
        public UnloadDocumentsFilterView(IUnloadDocumentsFilterViewModel viewModel): base(viewModel)
        {
            InitializeComponent();
        }
    }
}
