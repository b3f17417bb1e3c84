/*
 * Code-behind for the shell's main window. It makes the injected view model the DataContext and
 * reacts to event-aggregator messages by showing, hiding or activating the window. It also
 * switches on or off a click hook that publishes CloseExpanderEvent when the user clicks outside
 * any element tagged "AttentionPanel". A non-default RenderMode from settings is applied once the
 * window is loaded. Closing the window is routed to the view model's exit commands, chosen by the
 * Shift keys and the exit-on-close setting.
 */
namespace LANBEREL.Infrastructure.Shell
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;
    using Properties;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.PresentationLibrary;
    using LANBEREL.Utility.MVVM;

    public partial class ShellView : CustomWindow, IView<IShellViewModel>
    {
        private IEventAggregator _eventAggregator;
        private IUnityContainer _container;
        /// <summary>
        /// Written only by the hit-test callback during AttentionPanelHitTest, which resets it to
        /// false before each hit test.
        /// </summary>
        private bool _isExpanderClicked;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model to bind to.</param>
        /// <param name="eventAggregator">The event Aggregator.</param>
        public ShellView(IShellViewModel viewModel, IEventAggregator eventAggregator, IUnityContainer container)
        {
            InitializeComponent();

            this.ViewModel = viewModel;
            this._eventAggregator = eventAggregator;

            // The window subscribes itself to shell state changes and to attention-panel state;
            // both subscriptions last for the window's lifetime.
            this._eventAggregator.GetEvent<ChangedShellViewStateEvent>().Subscribe(this.OnStateChanged);
            this._eventAggregator.GetEvent<SpyAttentionPanelStateEvent>().Subscribe(this.AddHandler);

            this._container = container;

            RenderMode renderMode = Settings.Default.RenderMode;

            // With the default mode nothing is hooked; otherwise the mode is applied on Loaded,
            // when the window has a PresentationSource to read.
            if (renderMode != RenderMode.Default)
            {
                this.Loaded += (s, e) =>
                {
                    var presentationSource = PresentationSource.FromVisual(this);
                    var hwndSource = presentationSource as HwndSource;
                    // CompositionTarget.RenderMode lets the saved setting force, for example,
                    // RenderMode.SoftwareOnly for this window.
                    hwndSource.CompositionTarget.RenderMode = renderMode;
                };
            }
        }

        /// <summary>
        /// A true argument adds the preview-click hook and false removes it; each true adds another
        /// subscription, so true and false calls must alternate to leave exactly zero or one.
        /// </summary>
        void AddHandler(bool needToCatchMouseClick)
        {
            if (needToCatchMouseClick)
            {
                this.PreviewMouseLeftButtonDown += AttentionPanelHitTest;
            }
            else
            {
                this.PreviewMouseLeftButtonDown -= AttentionPanelHitTest;
            }
        }

        public IShellViewModel ViewModel
        {
            get { return this.DataContext as IShellViewModel; }
            set { this.DataContext = value; }
        }

        private void AttentionPanelHitTest(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The position is taken relative to the main window, and the hit test runs against
            // that same window, so both use one coordinate space.
            Point mousePosition = System.Windows.Input.Mouse.GetPosition(Application.Current.MainWindow);
            this._isExpanderClicked = false;
            VisualTreeHelper.HitTest(Application.Current.MainWindow, null, this.HitTestResultCallbackHandler, new PointHitTestParameters(mousePosition));
            // The flag stays false unless some hit visual lies inside an "AttentionPanel" element,
            // so a click anywhere else asks open expanders to close.
            if (!this._isExpanderClicked)
            {
                this._eventAggregator.GetEvent<CloseExpanderEvent>().Publish(new CloseExpanderEvent());
            }
        }

        private HitTestResultBehavior HitTestResultCallbackHandler(HitTestResult result)
        {
            // The walk starts at the parent of the hit visual, so the hit visual itself is never
            // checked for the tag.
            for (DependencyObject parent = VisualTreeHelper.GetParent(result.VisualHit); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                FrameworkElement element = parent as FrameworkElement;
                if (element != null && element.Tag as string == "AttentionPanel")
                {
                    this._isExpanderClicked = true;
                    // Stop ends the hit test at the first match; Continue lets it go on to the
                    // next visual under the point.
                    return HitTestResultBehavior.Stop;
                }
            }

            return HitTestResultBehavior.Continue;
        }

        private void OnStateChanged(ChangedShellViewStateEventArgs args)
        {
            // A null IsVisible falls into the else branch and hides the window, just as false
            // does.
            if (args.IsVisible == true)
            {
                if (!this.IsVisible)
                {
                    this.Show();
                }
            }
            else
            {
                if (this.IsVisible)
                {
                    this.Hide();
                }
            }

            // Only an explicit true activates the window; false or null leaves activation as it
            // is.
            if (args.IsActive == true)
            {
                if (!this.IsActive)
                {
                    this.Activate();
                }
            }
        }

        protected override void CustomWindow_Closing(object sender, CancelEventArgs e)
        {
            // The base handler runs before the exit or hide decision is made.
            base.CustomWindow_Closing(sender, e);

            this.OnClose();
        }

        protected override void OnClose()
        {
            // Holding either Shift key exits without confirmation and skips the exit-on-close
            // setting.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift)
                || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
            {
                this.ViewModel.Commands["ExitWithoutConfirmCommand"].Execute(null);
                return;
            }

            if (ViewModel.IsExitOnClose)
            {
                // A minimized window is maximized before confirmation is requested, so the shell
                // is on screen when the confirmation is raised.
                if (this.WindowState == WindowState.Minimized)
                {
                    this.WindowState = WindowState.Maximized;
                }
                this.ViewModel.Commands["ExitWithConfirmCommand"].Execute(null);
            }
            else
            {
                // With exit-on-close off, closing only hides the window and the application keeps
                // running.
                this.Hide();
            }
        }
    }
}
