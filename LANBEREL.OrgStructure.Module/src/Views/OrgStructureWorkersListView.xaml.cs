/*
 * Code-behind for the organisation-structure workers list: it receives its view model through the
 * constructor, hands it to BaseView and loads the XAML layout.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Interaction logic for OrgStructureWorkersListView.xaml
    /// </summary>
    internal partial class OrgStructureWorkersListView : BaseView<IOrgStructureWorkersListViewModel>
    {
        public OrgStructureWorkersListView(IOrgStructureWorkersListViewModel model)
            : base(model)
        {
            InitializeComponent();
        }
    }
}
