/*
 * Code-behind for a WPF view. The constructor passes the injected
 * ICompanyExternalMigrationViewModel to the generic BaseView base class, then builds the visual
 * tree defined in the matching XAML. It holds no logic of its own.
 */
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PresentationLibrary;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Resources.Common;
using LANBEREL.Utility;
using System.Windows.Controls;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompanyExternalMigrationView.xaml
    /// </summary>
    internal partial class CompanyExternalMigrationView : BaseView<ICompanyExternalMigrationViewModel>
    {
        //--------------------------------------------------------
        public CompanyExternalMigrationView(ICompanyExternalMigrationViewModel viewModel)
            : base(viewModel)
        {
            // InitializeComponent runs after the base constructor has received the view model, so
            // the XAML elements are created only once that setup has finished.
            InitializeComponent();
        }
    }
}
