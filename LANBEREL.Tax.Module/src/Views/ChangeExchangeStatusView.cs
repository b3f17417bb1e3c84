/*
 * Code-behind for the dialog that changes a document's exchange status. The constructor hands its
 * IChangeExchangeStatusViewModel to the base class, and InitializeComponent then builds the XAML
 * markup. All state and commands live in that view model, not here.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Infrastructure.Interface.Utility;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for ChangeExchangeStatusView.xaml
    /// </summary>
    public partial class ChangeExchangeStatusView
    {
        public ChangeExchangeStatusView(IChangeExchangeStatusViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();            
        }
    }
}
