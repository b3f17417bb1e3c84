/*
 * Code-behind that passes the view model to the base view and focuses tbName whenever the border
 * is resized to a non-zero height.
 */
using System.Windows;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public partial class FsgsDepartmentListView
    {
        public FsgsDepartmentListView(IFsgsDepartmentListViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        private void Border_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.Height > 0)
            {
                tbName.Focus();
            }
        }
    }
}
