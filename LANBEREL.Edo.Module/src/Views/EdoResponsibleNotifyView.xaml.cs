/*
 * View that passes its view model to the base view and also offers that view model to its host as
 * the source of can-close changes.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoResponsibleNotifyView : BaseView<IEdoResponsibleNotifyViewModel>, INotifyCanCloseView
    {
        public EdoResponsibleNotifyView(IEdoResponsibleNotifyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public LANBEREL.Utility.Interactions.INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
