/*
 * Shows ITax1110304PartImportViewModel: the model goes to BaseView through the constructor, after
 * which InitializeComponent loads the view's markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITax1110304PartImportViewModel.
    /// </summary>
    public partial class Tax1110304PartImportView : BaseView<ITax1110304PartImportViewModel>
    {
        public Tax1110304PartImportView(ITax1110304PartImportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
