namespace LANBEREL.PresentationLibrary
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using LANBEREL.Utility.WPF;

    /// <summary>
    /// Represents Paginate Items control.
    /// </summary>
    public class PaginateItemsControl : ItemsControl
    {
        /// <summary>
        /// NextPage Command..
        /// </summary>
        public static readonly RoutedCommand NextPageCommand;

        /// <summary>
        /// PreviousPage Command.
        /// </summary>
        public static readonly RoutedCommand PreviousPageCommand;

        /// <summary>
        /// FirstPage Command.
        /// </summary>
        public static readonly RoutedCommand FirstPageCommand;

        /// <summary>
        /// LastPage command.
        /// </summary>
        public static readonly RoutedCommand LastPageCommand;

        /// <summary>
        /// DependencyProperty of <see cref="CurrentPage"/> .
        /// </summary>
        public static readonly DependencyProperty CurrentPageProperty;

        /// <summary>
        /// DependencyProperty of <see cref="ItemsPerPage"/> .
        /// </summary>
        public static readonly DependencyProperty ItemsPerPageProperty;

        /// <summary>
        /// DependencyProperty of <see cref="PagesCount"/> .
        /// </summary>
        private static readonly DependencyPropertyKey PagesCountPropertyKey;

        /// <summary>
        /// DependencyProperty of <see cref="PagesCount"/> .
        /// </summary>
        public static readonly DependencyProperty PagesCountProperty;

        /// <summary>
        /// DependencyProperty of <see cref="NavigationPagesCount"/> .
        /// </summary>
        public static readonly DependencyProperty NavigationPagesCountProperty;

        /// <summary>
        /// DependencyProperty of <see cref="OriginalItemsSource"/> .
        /// </summary>
        public static readonly DependencyProperty OriginalItemsSourceProperty;

        /// <summary>
        /// DependencyProperty of <see cref="NavigationPagesRange"/> .
        /// </summary>
        private static readonly DependencyPropertyKey NavigationPagesRangePropertyKey;

        /// <summary>
        /// DependencyProperty of <see cref="NavigationPagesRange"/> .
        /// </summary>
        public static readonly DependencyProperty NavigationPagesRangeProperty;

        /// <summary>
        /// Initializes static members of the <see cref="PaginateItemsControl"/> class.
        /// </summary>
        static PaginateItemsControl()
        {
            // Points the default style lookup at this type, so the theme must supply a style keyed
            // by PaginateItemsControl or the control has no template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginateItemsControl), new FrameworkPropertyMetadata(typeof(PaginateItemsControl)));

            // One shared pair of handlers serves all four commands. Both dispatch on args.Command,
            // so a new command needs a branch in each.
            ExecutedRoutedEventHandler executedNavigateHandler = OnNavigateCommand;
            CanExecuteRoutedEventHandler canExecuteRoutedNavigateHandler = OnQueryNavigateCommand;

            NextPageCommand = new RoutedCommand("NextPage", typeof(PaginateItemsControl));
            PreviousPageCommand = new RoutedCommand("PreviousPage", typeof(PaginateItemsControl));
            FirstPageCommand = new RoutedCommand("FirstPage", typeof(PaginateItemsControl));
            LastPageCommand = new RoutedCommand("LastPage", typeof(PaginateItemsControl));

            // Class-level bindings apply to every instance, so the arrow, Home and End keys page
            // the control whenever keyboard focus is inside it.
            RegisterCommandHandler(typeof(PaginateItemsControl), NextPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.Right);
            RegisterCommandHandler(typeof(PaginateItemsControl), PreviousPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.Left);
            RegisterCommandHandler(typeof(PaginateItemsControl), FirstPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.Home);
            RegisterCommandHandler(typeof(PaginateItemsControl), LastPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.End);

            // PagesCount is read-only to callers. It starts at 1 so that "no data" still counts as
            // one page.
            PagesCountPropertyKey = DependencyProperty.RegisterReadOnly("PagesCount", typeof(int), typeof(PaginateItemsControl), new PropertyMetadata(1));
            PagesCountProperty = PagesCountPropertyKey.DependencyProperty;

            // The default of 3 page buttons is used by UpdateNavigationPagesRange until a caller
            // changes it.
            NavigationPagesCountProperty = DependencyProperty.Register("NavigationPagesCount", typeof(int), typeof(PaginateItemsControl), new PropertyMetadata(3, OnNavigationPagesCountPropertyChanged));

            // The starting range of {1} matches the starting PagesCount of 1 and CurrentPage of 1.
            NavigationPagesRangePropertyKey = DependencyProperty.RegisterReadOnly("NavigationPagesRange", typeof(IEnumerable<int>), typeof(PaginateItemsControl), new PropertyMetadata(Enumerable.Range(1, 1)));
            NavigationPagesRangeProperty = NavigationPagesRangePropertyKey.DependencyProperty;

            // A default of 5 items per page. A value of 0 or less turns paging off, and the whole
            // source is shown.
            ItemsPerPageProperty = DependencyProperty.Register("ItemsPerPage", typeof(int), typeof(PaginateItemsControl), new PropertyMetadata(5, OnItemsPerPagePropertyChanged));

            CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(int), typeof(PaginateItemsControl), new PropertyMetadata(1, OnCurrentPagePropertyChanged));

            // The metadata has a change callback but no default value, so OriginalItemsSource
            // starts as null. Setting it resets the control to page 1.
            OriginalItemsSourceProperty = DependencyProperty.Register("OriginalItemsSource", typeof(IEnumerable), typeof(PaginateItemsControl), new PropertyMetadata(OnOriginalItemsSourceChanged));
        }

        /// <summary>
        /// Initializes a new instance of the PaginateItemsControl class.
        /// </summary>
        public PaginateItemsControl()
        {
            // Applies the library theme to each instance as it is created.
            ResourceManagerDesigner.SetTheme(this);
        }

        /// <summary>
        /// Gets or sets the ItemsSource object.
        /// </summary>
        /// <remarks>
        /// Hiding ItemsSource is required for the data pager to work appropriately.
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        public new IEnumerable ItemsSource
        {
            get { return base.ItemsSource; }
            set { base.ItemsSource = value; }
        }

        /// <summary>
        /// Gets a value that represents the navigation page ranges for the data pager.
        /// </summary>
        /// <value>NavigationPagesRange property.</value>
        public IEnumerable<int> NavigationPagesRange
        {
            get { return (IEnumerable<int>)this.GetValue(NavigationPagesRangeProperty); }
            // Writes through the private key, because the public property is read-only outside
            // this class.
            set { this.SetValue(NavigationPagesRangePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets how many navigation pages to show in the control.
        /// </summary>
        /// <value>NavigationPagesCount property.</value>
        public int NavigationPagesCount
        {
            get { return (int)this.GetValue(NavigationPagesCountProperty); }
            set { this.SetValue(NavigationPagesCountProperty, value); }
        }

        /// <summary>
        /// Gets the number of pages in the control.
        /// </summary>
        /// <value>PagesCount property.</value>
        public int PagesCount
        {
            get { return (int)this.GetValue(PagesCountProperty); }
            // Writes through the private key, so only this class can change the page count.
            set { this.SetValue(PagesCountPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the current page's index in the data pager.
        /// </summary>
        /// <value>CurrentPage property.</value>
        public int CurrentPage
        {
            get { return (int)this.GetValue(CurrentPageProperty); }
            // Pages are 1-based. A value outside 1..PagesCount is stored, but the change callback
            // then leaves the page slice and range untouched.
            set { this.SetValue(CurrentPageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IEnumerable containing data. This is a dependency
        /// property. This is the source of data for the pager.
        /// </summary>
        /// <value>OriginalItemsSource property.</value>
        public IEnumerable OriginalItemsSource
        {
            get { return (IEnumerable)this.GetValue(OriginalItemsSourceProperty); }
            set { this.SetValue(OriginalItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets how many items are allowed per page.
        /// </summary>
        /// <value>ItemsPerPage property.</value>
        public int ItemsPerPage
        {
            get { return (int)this.GetValue(ItemsPerPageProperty); }
            set { this.SetValue(ItemsPerPageProperty, value); }
        }

        /// <summary>
        /// Executed when Navigate command is executed.
        /// </summary>
        /// <param name="target">Target object.</param>
        /// <param name="args">ExecutedRoutedEventArgs.</param>
        private static void OnNavigateCommand(object target, ExecutedRoutedEventArgs args)
        {
            // This is a hard cast. It holds because the bindings are registered only on this
            // class.
            PaginateItemsControl ctrl = (PaginateItemsControl)target;

            if (args.Command == NextPageCommand)
            {
                ctrl.NextPage();
            }
            else if (args.Command == PreviousPageCommand)
            {
                ctrl.PreviousPage();
            }
            else if (args.Command == FirstPageCommand)
            {
                ctrl.FirstPage();
            }
            else if (args.Command == LastPageCommand)
            {
                ctrl.LastPage();
            }
        }

        /// <summary>
        /// Called when [query navigate command].
        /// </summary>
        /// <param name="target">Target object.</param>
        /// <param name="args">CanExecuteRoutedEventArgs.</param>
        private static void OnQueryNavigateCommand(object target, CanExecuteRoutedEventArgs args)
        {
            PaginateItemsControl ctrl = (PaginateItemsControl)target;

            if (args.Command == NextPageCommand)
            {
                args.CanExecute = ctrl.CanNextPage();
            }
            else if (args.Command == PreviousPageCommand)
            {
                args.CanExecute = ctrl.CanPreviousPage();
            }
            else if (args.Command == FirstPageCommand)
            {
                args.CanExecute = ctrl.CanFirstPage();
            }
            else if (args.Command == LastPageCommand)
            {
                args.CanExecute = ctrl.CanLastPage();
            }
        }

        /// <summary>
        /// Increments the <see cref="CurrentPage"/>.
        /// </summary>
        private void NextPage()
        {
            // This has no bounds check of its own. It relies on CanNextPage disabling the command
            // on the last page.
            this.CurrentPage++;
        }

        /// <summary>
        /// Returns true if the <see cref="CurrentPage"/>, is not the last one.
        /// </summary>
        private bool CanNextPage()
        {
            return this.CurrentPage < this.PagesCount;
        }

        /// <summary>
        /// Decrements the <see cref="CurrentPage"/>.
        /// </summary>
        private void PreviousPage()
        {
            // This relies on CanPreviousPage disabling the command on page 1.
            this.CurrentPage--;
        }

        /// <summary>
        /// Returns true if the <see cref="CurrentPage"/>, is not the first one.
        /// </summary>
        private bool CanPreviousPage()
        {
            return this.CurrentPage > 1;
        }

        /// <summary>
        /// Navigates to the first page.
        /// </summary>
        private void FirstPage()
        {
            this.CurrentPage = 1;
        }

        /// <summary>
        /// Return true if the <see cref="CurrentPage"/>, is not the first one.
        /// </summary>
        private bool CanFirstPage()
        {
            return this.CurrentPage > 1;
        }

        /// <summary>
        /// Navigates to the last page.
        /// </summary>
        private void LastPage()
        {
            this.CurrentPage = this.PagesCount;
        }

        /// <summary>
        /// Returns true if the <see cref="CurrentPage"/>, is not the last one.
        /// </summary>
        private bool CanLastPage()
        {
            // This uses != rather than <, so an out-of-range CurrentPage above PagesCount still
            // lets the user jump to the last page.
            return this.CurrentPage != this.PagesCount;
        }

        /// <summary>
        /// Called when [list source changed].
        /// </summary>
        /// <param name="d">Owner dependency object.</param>
        /// <param name="e">Instance of <see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void OnOriginalItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PaginateItemsControl ctrl = d as PaginateItemsControl;

            if (ctrl == null)
            {
                return;
            }

            // The page count must be recomputed before CurrentPage is reset, because the
            // CurrentPage callback rejects any page greater than PagesCount.
            ctrl.UpdatePageCount();
            // If CurrentPage is already 1, no change callback fires. That is why the range and
            // slice are refreshed explicitly on the next two lines.
            ctrl.CurrentPage = 1;
            ctrl.UpdateNavigationPagesRange();
            ctrl.UpdateItemsSourceForPage();
        }

        /// <summary>
        /// Called when [navigation pages count property changed].
        /// </summary>
        /// <param name="d">Owner dependency object.</param>
        /// <param name="e">Instance of DependencyPropertyChangedEventArgs.</param>
        private static void OnNavigationPagesCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PaginateItemsControl ctrl = d as PaginateItemsControl;

            if (ctrl == null)
            {
                return;
            }

            ctrl.UpdateNavigationPagesRange();
        }

        /// <summary>
        /// Called when [current page property changed].
        /// </summary>
        /// <param name="d">Owner dependency object.</param>
        /// <param name="e">Instance of DependencyPropertyChangedEventArgs.</param>
        private static void OnCurrentPagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PaginateItemsControl ctrl = d as PaginateItemsControl;

            if (ctrl == null)
            {
                return;
            }

            int newValue = (int)e.NewValue;

            // Out-of-range values, including 0 and negative numbers, exit before the slice is
            // rebuilt, so the previous page stays displayed.
            if (newValue > ctrl.PagesCount || newValue < 1)
            {
                return;
            }

            ctrl.UpdateNavigationPagesRange();

            ctrl.UpdateItemsSourceForPage();
        }

        /// <summary>
        /// Called when [items per page property changed].
        /// </summary>
        /// <param name="d">Owner dependency object.</param>
        /// <param name="e">Instance of DependencyPropertyChangedEventArgs.</param>
        private static void OnItemsPerPagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PaginateItemsControl ctrl = d as PaginateItemsControl;

            if (ctrl == null)
            {
                return;
            }

            // A new page size changes the page count. If CurrentPage is now past the last page,
            // it is moved back to the last page.
            ctrl.UpdatePageCount();

            if (ctrl.CurrentPage > ctrl.PagesCount)
            {
                ctrl.CurrentPage = ctrl.PagesCount;
            }

            ctrl.UpdateNavigationPagesRange();

            ctrl.UpdateItemsSourceForPage();
        }

        /// <summary>
        /// Updates the Value of the <see cref="NavigationPagesRange"/> .
        /// </summary>
        private void UpdateNavigationPagesRange()
        {
            // With a single page the window is always just {1}, whatever NavigationPagesCount is.
            if (this.PagesCount == 1)
            {
                this.NavigationPagesRange = Enumerable.Range(1, 1);
            }
            else if (this.NavigationPagesRange.Contains(this.CurrentPage) && this.NavigationPagesRange.Count() == Math.Min(this.PagesCount, this.NavigationPagesCount) && this.NavigationPagesRange.All(p => p <= this.PagesCount))
            {
                return;
            }
            else if (this.PagesCount - this.CurrentPage < this.NavigationPagesCount)
            {
                this.NavigationPagesRange = Enumerable.Range(Math.Max(1, this.PagesCount - this.NavigationPagesCount + 1), Math.Min(this.PagesCount, this.NavigationPagesCount));
            }
            else
            {
                // Otherwise the window starts at the current page. For example, with 10 pages, a
                // window of 3 and page 4, the range is 4, 5, 6.
                this.NavigationPagesRange = Enumerable.Range(this.CurrentPage, this.NavigationPagesCount);
            }
        }

        /// <summary>
        /// Updates the value of the <see cref="PagesCount"/> .
        /// </summary>
        private void UpdatePageCount()
        {
            // A null source, or a page size of 0 or less, falls back to one page. This also avoids
            // dividing by zero.
            if (this.OriginalItemsSource != null && this.ItemsPerPage > 0)
            {
                // Counts by enumerating the whole source, so a non-generic or lazy source is
                // walked in full on each update.
                int itemsCount = this.OriginalItemsSource.OfType<object>().Count();
                // This is ceiling division. For example, 11 items at 5 per page gives 11 / 5 = 2,
                // plus 1 for the remainder, so 3 pages.
                this.PagesCount = (itemsCount / this.ItemsPerPage) + (itemsCount % this.ItemsPerPage == 0 ? 0 : 1);
                // An empty source gives 0 pages. It is raised to 1 so that page 1 stays valid.
                if (this.PagesCount == 0)
                {
                    this.PagesCount = 1;
                }
            }
            else
            {
                this.PagesCount = 1;
            }
        }

        /// <summary>
        /// Updates ItemsSource property value.
        /// </summary>
        private void UpdateItemsSourceForPage()
        {
            if (this.OriginalItemsSource != null && this.ItemsPerPage > 0)
            {
                // The slice is deferred LINQ over the original source, so it is re-enumerated when
                // the items are read. For example, page 3 at 5 per page skips 10 items and takes
                // items 11 to 15.
                this.ItemsSource = this.OriginalItemsSource
                                        .OfType<object>()
                                        .Skip((this.CurrentPage - 1) * this.ItemsPerPage)
                                        .Take(this.ItemsPerPage);
            }
            else
            {
                // With paging off, the whole original source is shown. This is null when no source
                // is set.
                this.ItemsSource = this.OriginalItemsSource;
            }
        }

        /// <summary>
        /// Registers Command handler for specific class.
        /// </summary>
        /// <param name="controlType">The owner type for which we are registering command.</param>
        /// <param name="command">The command for which we will register command handler.</param>
        /// <param name="executedRoutedEventHandler">Executed event handler.</param>
        /// <param name="canExecuteRoutedEventHandler">CanExecute event handler.</param>
        /// <param name="key">shortcut key name.</param>
        private static void RegisterCommandHandler(
            Type controlType,
            RoutedCommand command,
            ExecutedRoutedEventHandler executedRoutedEventHandler,
            CanExecuteRoutedEventHandler canExecuteRoutedEventHandler,
            Key key)
        {
            // Each command gets exactly one key gesture.
            PrivateRegisterCommandHandler(
                controlType,
                command,
                executedRoutedEventHandler,
                canExecuteRoutedEventHandler,
                new InputGesture[] { new KeyGesture(key) });
        }

        /// <summary>
        /// Registers Command handler for specific class. Used for external libraries extended input gestures.
        /// </summary>
        /// <param name="controlType">The owner type for which we are registering command.</param>
        /// <param name="command">The command for which we will register command handler.</param>
        /// <param name="executedRoutedEventHandler">Executed event handler.</param>
        /// <param name="canExecuteRoutedEventHandler">CanExecute event handler.</param>
        /// <param name="inputGestures">Custom gestures.</param>
        private static void PrivateRegisterCommandHandler(
            Type controlType,
            RoutedCommand command,
            ExecutedRoutedEventHandler executedRoutedEventHandler,
            CanExecuteRoutedEventHandler canExecuteRoutedEventHandler,
            params InputGesture[] inputGestures)
        {
            // Registration is per class and happens once, from the static constructor. Calling it
            // again would add duplicate bindings.
            CommandManager.RegisterClassCommandBinding(
                controlType,
                new CommandBinding(command, executedRoutedEventHandler, canExecuteRoutedEventHandler));

            if (inputGestures != null)
            {
                for (int i = 0; i < inputGestures.Length; i++)
                {
                    CommandManager.RegisterClassInputBinding(controlType, new InputBinding(command, inputGestures[i]));
                }
            }
        }
    }
}
