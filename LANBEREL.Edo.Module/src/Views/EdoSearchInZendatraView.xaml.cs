/*
 * Code-behind for this search screen; it passes the view model to the base view and loads the
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoSearchInZendatraView : BaseView<IEdoSearchInZendatraViewModel>
    {
        public EdoSearchInZendatraView(IEdoSearchInZendatraViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
