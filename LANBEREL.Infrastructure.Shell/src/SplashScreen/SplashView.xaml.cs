/*
 * A splash window whose view model is kept as its DataContext.
 */
using LANBEREL.Utility.Extensions.Prism;
using System.Windows;

namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    public partial class SplashView : Window
    {
        public SplashView(ISplashScreenViewModel viewNodel)
        {
            InitializeComponent();
            ViewModel = viewNodel;
        }

        public ISplashScreenViewModel ViewModel
        {
            // Returns null if DataContext was later set to an object of another type.
            get { return DataContext as ISplashScreenViewModel; }
            set { DataContext = value; }
        }
    }
}
