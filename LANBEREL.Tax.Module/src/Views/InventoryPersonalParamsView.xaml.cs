/*
 * Code-behind that passes an IInventoryPersonalParamsViewModel to BaseView and loads the XAML
 * layout; it holds no logic of its own.
 */
using System.Windows;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для InventoryPersonalParamsView.xaml
    /// </summary>
    public partial class InventoryPersonalParamsView : BaseView<IInventoryPersonalParamsViewModel>
    {
        public InventoryPersonalParamsView(IInventoryPersonalParamsViewModel viewModel): base(viewModel)
        {
            InitializeComponent();
        }
    }
}
