/*
 * Code-behind for the main tab page that warms up every visible tab once the view is loaded. For
 * each visible tab it reports a splash-screen message looked up by the tab's index, then selects
 * the tab and forces a layout pass. Afterwards it returns to the first tab and tells the view
 * model that loading is done.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.SplashScreen;
using LANBEREL.PresentationLibrary;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for MainPagesView.xaml
    /// </summary>
    public partial class MainPagesView : BaseView<IMainPagesViewModel>
    {
        private ISplashScreenManager _splashManager;
        /// <summary>
        /// The keys are tab indexes 0 to 8, so any visible tab must have an index that exists here,
        /// or the lookup throws.
        /// </summary>
        private Dictionary<int, string> _splashMessages;
        private IApplicationState _appState;

        public MainPagesView(IMainPagesViewModel viewModel, ISplashScreenManager splashManager, IApplicationState appState)
            : base(viewModel)
        {
            _splashManager = splashManager;
            _splashMessages = new Dictionary<int, string>();
            _appState = appState;

            FillDictionary();
            InitializeComponent();

            Loaded += MainPagesView_Loaded;
        }

        private void MainPagesView_Loaded(object sender, RoutedEventArgs e)
        {
            // Queuing on the dispatcher runs the warm-up after the Loaded handler returns, when
            // the tab items are in place.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (MainPagesTabControl.Items == null)
                {
                    return;
                }

                for(int i=0; i < MainPagesTabControl.Items.Count; i++)
                {
                    UIElement element = MainPagesTabControl.Items[i] as UIElement;
                    if (element != null && element.Visibility == Visibility.Visible)
                    {
                        _splashManager.ReportProgress(_splashMessages[i]);
                        // Selecting the tab and calling UpdateLayout makes its content be built
                        // and measured now rather than on the user's first click.
                        MainPagesTabControl.SelectedIndex = i;
                        MainPagesTabControl.UpdateLayout();
                    }
                }
                // After the loop the first tab is selected again, whichever tab was warmed up
                // last.
                MainPagesTabControl.SelectedIndex = 0;

                // This runs only after every visible tab has been laid out.
                ViewModel.AfterViewLoadAction();

            }), DispatcherPriority.Normal);
        }

        private void FillDictionary()
        {
            _splashMessages.Add(0, "Идет загрузка стартовой страницы");
            _splashMessages.Add(1, "Идет загрузка раздела \"Отчетность\"");
            _splashMessages.Add(2, "Идет загрузка раздела \"Документы\"");
            _splashMessages.Add(3, "Идет загрузка раздела \"Аналитика\"");
            _splashMessages.Add(4, "Идет загрузка раздела \"Проверка контрагентов\"");
            _splashMessages.Add(5, "Идет загрузка раздела \"Сервисы\"");
            _splashMessages.Add(6, "Идет загрузка раздела \"Компании\"");
            _splashMessages.Add(7, "Идет загрузка раздела \"Настройки\"");
            _splashMessages.Add(8, "Идет загрузка раздела \"Сотрудники\"");
        }
    }
}
