/*
 * Code-behind that builds the XAML view over an injected exchange-details view model. Disposing
 * the view disposes that view model as well.
 */
using System;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Interaction logic for SyridexExchangeDetailsView
    /// </summary>
    public partial class SyridexExchangeDetailsView : BaseView<IPfrExchangeDetailsViewModel>, IDisposable
    {
        #region constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        public SyridexExchangeDetailsView(IPfrExchangeDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        #endregion

        #region Члены IDisposable

        public void Dispose()
        {
            this.ViewModel.Dispose();
        }

        #endregion
    }
}
