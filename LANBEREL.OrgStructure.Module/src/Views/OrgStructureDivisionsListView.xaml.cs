/*
 * Code-behind for a XAML view: it receives its view model through the constructor, passes it to
 * BaseView, then builds the layout declared in XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Interaction logic for OrgStructureDivisionsListView.xaml
    /// </summary>
    internal partial class OrgStructureDivisionsListView : BaseView<IOrgStructureDivisionsListViewModel>
    {
        public OrgStructureDivisionsListView(IOrgStructureDivisionsListViewModel model)
            : base(model)
        {
            InitializeComponent();
        }
    }
}
