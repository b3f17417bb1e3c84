using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Дерево навигации ЭДО организации
    /// </summary>
    public partial class EdoTreeView : BaseView<IEdoTreeViewModel>
    {
        public EdoTreeView(IEdoTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
