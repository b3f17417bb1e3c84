/*
 * Code-behind for the main header actions view: the constructor passes its
 * IMainHeaderActionsViewModel to BaseView, then loads the XAML-defined controls; nothing else
 * happens here.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для MainHeaderActionsView.xaml
    /// </summary>
    public partial class MainHeaderActionsView : BaseView<IMainHeaderActionsViewModel>
    {
        public MainHeaderActionsView(IMainHeaderActionsViewModel model) : base(model)
        {
            
            InitializeComponent();
        }
    }
}
