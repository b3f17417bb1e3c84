/*
 * Code-behind for a view bound to an ITaxDeclarationViewModel. The constructor passes the injected
 * view model to the BaseView constructor and then builds the markup-defined content with
 * InitializeComponent.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class TaxDeclarationView : BaseView<ITaxDeclarationViewModel>
    {
        public TaxDeclarationView(ITaxDeclarationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
