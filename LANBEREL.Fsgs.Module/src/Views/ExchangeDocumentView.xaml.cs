/*
 * Code-behind for the exchange document view: it passes the injected view model to its base class
 * and then builds the content defined in XAML.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для ExchangeDocumentView.xaml
    /// </summary>
    public partial class ExchangeDocumentView
    {
        #region Constructors and Destructors

        public ExchangeDocumentView(IExchangeDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        #endregion
    }
}
