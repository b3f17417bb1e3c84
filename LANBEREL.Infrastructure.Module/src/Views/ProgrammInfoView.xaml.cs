/*
 * Code-behind for the program information page. The constructor passes the injected view model to
 * the generic base view and then builds the controls declared in the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Resources;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.Module.ViewModels;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ProgrammInfoView.xaml
    /// </summary>
    public partial class ProgrammInfoView :BaseView<IProgrammInfoViewModel>
    {
        public ProgrammInfoView(IProgrammInfoViewModel viewModel)
            :base(viewModel)
        {
            // WPF creates the XAML-declared controls in InitializeComponent, so it has to run in
            // the constructor or the view stays empty.
            InitializeComponent(); 
        }
    }
}
