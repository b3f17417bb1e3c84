/*
 * Hosts the exchange details view model, and disposing the view also disposes that view model.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
  /// <summary>
  /// Interaction logic for ExchangeDetailsView.xaml
  /// </summary>
  public partial class ExchangeDetailsView 
    : BaseView<IExchangeDetailsViewModel>,
      IDisposable
  {
    public ExchangeDetailsView(IExchangeDetailsViewModel viewModel)
      : base(viewModel)
    {
      InitializeComponent();
    }

    /// <summary>
    /// Whoever owns the view must call this, because the view model is released only through the
    /// view.
    /// </summary>
    public void Dispose()
    {
      ViewModel.Dispose();
    }
  }
}
