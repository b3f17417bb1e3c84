/*
 * Code-behind for the division editing view: it passes the supplied view model to the BaseView
 * constructor and loads the XAML layout.
 */
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Interaction logic for DivisionView.xaml
    /// </summary>
    internal partial class DivisionView : BaseView<IDivisionViewModel>
    {
        public DivisionView(IDivisionViewModel model)
            : base(model)
        {
            InitializeComponent();
        }
    }
}
