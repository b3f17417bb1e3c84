/*
 * Code-behind for a XAML view that takes its view model in the constructor and passes it to
 * BaseView.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Представление для взаимодействия с работником
    /// </summary>
    internal partial class StaffDataWorkerView : BaseView<IStaffDataWorkerViewModel>
    {
        public StaffDataWorkerView(IStaffDataWorkerViewModel model) : base(model)
        {
            // Builds the XAML-defined layout; this runs after the base constructor has received
            // the model.
            InitializeComponent();
        }
    }
}
