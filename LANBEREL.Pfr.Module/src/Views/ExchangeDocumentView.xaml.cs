/*
 * Code-behind for a view over an IExchangeDocumentViewModel: the constructor hands the view model
 * to BaseView, then builds the XAML-defined content.
 */
using System.Windows;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public partial class ExchangeDocumentView : BaseView<IExchangeDocumentViewModel>
    {
        public ExchangeDocumentView(IExchangeDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
