using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Выбор вида письма в ПФР.
    /// </summary>
    public partial class PFRLetterTypeView : BaseView<IPFRLetterTypeViewModel>
    {
        public PFRLetterTypeView(IPFRLetterTypeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
