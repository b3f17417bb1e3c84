/*
 * WPF user control built from its XAML that hands itself to the given presenter during
 * construction. The presenter therefore already holds the view when the constructor returns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Interaction logic for UiThreadSeparatedView.xaml
    /// </summary>
    public partial class UiThreadSeparatedView : UserControl
    {
        public UiThreadSeparatedView(IUIThreadSeparatedPresenter presenter)
        {
            InitializeComponent();
            presenter.SetView(this);
        }
    }
}
