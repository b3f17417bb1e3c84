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
    public class LazzyPaginateListBox : ListBox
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
        /// DependencyProperty of <see cref="NavigationPagesRange"/> .
        /// </summary>
        private static readonly DependencyPropertyKey NavigationPagesRangePropertyKey;

        /// <summary>
        /// DependencyProperty of <see cref="NavigationPagesRange"/> .
        /// </summary>
        public static readonly DependencyProperty NavigationPagesRangeProperty;

        /// <summary>
        /// DependencyProperty of <see cref="ItemsTotalCount"/> .
        /// </summary>
        public static readonly DependencyProperty ItemsTotalCountProperty;

        /// <summary>
        /// Initializes static members of the <see cref="LazzyPaginateListBox"/> class.
        /// </summary>
        static LazzyPaginateListBox()
        {
            // Points the default style lookup at this type, so the theme must supply a style keyed
            // by LazzyPaginateListBox.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LazzyPaginateListBox), new FrameworkPropertyMetadata(typeof(LazzyPaginateListBox)));

            // One shared pair of handlers serves all four commands. Both dispatch on args.Command.
            ExecutedRoutedEventHandler executedNavigateHandler = OnNavigateCommand;
            CanExecuteRoutedEventHandler canExecuteRoutedNavigateHandler = OnQueryNavigateCommand;

            NextPageCommand = new RoutedCommand("NextPage", typeof(LazzyPaginateListBox));
            PreviousPageCommand = new RoutedCommand("PreviousPage", typeof(LazzyPaginateListBox));
            FirstPageCommand = new RoutedCommand("FirstPage", typeof(LazzyPaginateListBox));
            LastPageCommand = new RoutedCommand("LastPage", typeof(LazzyPaginateListBox));

            // Class-level key bindings page the list from the arrow, Home and End keys while focus
            // is inside it. They take part in key routing alongside the keys ListBox itself
            // handles.
            RegisterCommandHandler(typeof(LazzyPaginateListBox), NextPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.Right);
            RegisterCommandHandler(typeof(LazzyPaginateListBox), PreviousPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.Left);
            RegisterCommandHandler(typeof(LazzyPaginateListBox), FirstPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.Home);
            RegisterCommandHandler(typeof(LazzyPaginateListBox), LastPageCommand, executedNavigateHandler, canExecuteRoutedNavigateHandler, Key.End);

            // PagesCount starts at 1, consistent with the ItemsTotalCount default of 1 and 5 per
            // page.
            PagesCountPropertyKey = DependencyProperty.RegisterReadOnly("PagesCount", typeof(int), typeof(LazzyPaginateListBox), new PropertyMetadata(1));
            PagesCountProperty = PagesCountPropertyKey.DependencyProperty;

            NavigationPagesCountProperty = DependencyProperty.Register("NavigationPagesCount", typeof(int), typeof(LazzyPaginateListBox), new PropertyMetadata(3, OnNavigationPagesCountPropertyChanged));

            NavigationPagesRangePropertyKey = DependencyProperty.RegisterReadOnly("NavigationPagesRange", typeof(IEnumerable<int>), typeof(LazzyPaginateListBox), new PropertyMetadata(Enumerable.Range(1, 1)));
            NavigationPagesRangeProperty = NavigationPagesRangePropertyKey.DependencyProperty;

            // A page size of 0 or less forces a single page.
            ItemsPerPageProperty = DependencyProperty.Register("ItemsPerPage", typeof(int), typeof(LazzyPaginateListBox), new PropertyMetadata(5, OnItemsPerPagePropertyChanged));
            CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(int), typeof(LazzyPaginateListBox), new PropertyMetadata(1, OnCurrentPagePropertyChanged));

            // This control never counts the items. The total must be supplied from outside, and it
            // defaults to 1.
            ItemsTotalCountProperty = DependencyProperty.Register("ItemsTotalCount", typeof(int), typeof(LazzyPaginateListBox), new PropertyMetadata(1, OnItemsTotalCountPropertyChanged));
        }

        /// <summary>
        /// Initializes a new instance of the LazzyPaginateListBox class.
        /// </summary>
        public LazzyPaginateListBox()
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
            set { this.SetValue(PagesCountPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the current page's index in the data pager.
        /// </summary>
        /// <value>CurrentPage property.</value>
        public int CurrentPage
        {
            get { return (int)this.GetValue(CurrentPageProperty); }
            // Pages are 1-based. A value outside 1..PagesCount is stored, but it does not update
            // the range or clear the selection.
            set { this.SetValue(CurrentPageProperty, value); }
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
        /// Gets or sets the count of items in the list.
        /// </summary>
        public int ItemsTotalCount
        {
            get { return (int)this.GetValue(ItemsTotalCountProperty); }
            // Setting the total recomputes the page count and may pull CurrentPage back onto the
            // last page.
            set { this.SetValue(ItemsTotalCountProperty, value); }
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
            LazzyPaginateListBox ctrl = (LazzyPaginateListBox)target;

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
            LazzyPaginateListBox ctrl = (LazzyPaginateListBox)target;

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
            // This relies on CanNextPage disabling the command on the last page.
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
            // This uses !=, so an out-of-range page above PagesCount can still jump to the last
            // page.
            return this.CurrentPage != this.PagesCount;
        }

        /// <summary>
        /// Called when [navigation pages count property changed].
        /// </summary>
        /// <param name="d">Owner dependency object.</param>
        /// <param name="e">Instance of DependencyPropertyChangedEventArgs.</param>
        private static void OnNavigationPagesCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LazzyPaginateListBox ctrl = d as LazzyPaginateListBox;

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
            LazzyPaginateListBox ctrl = d as LazzyPaginateListBox;

            if (ctrl == null)
            {
                return;
            }

            int newValue = (int)e.NewValue;

            // Out-of-range pages exit before the selection is cleared, so the selection survives
            // them.
            if (newValue > ctrl.PagesCount || newValue < 1)
            {
                return;
            }

            // The selection is cleared on every valid page change, because the loaded items are
            // expected to be replaced.
            ctrl.UnselectAll();

            ctrl.UpdateNavigationPagesRange();
        }

        /// <summary>
        /// Called when [items per page property changed].
        /// </summary>
        /// <param name="d">Owner dependency object.</param>
        /// <param name="e">Instance of DependencyPropertyChangedEventArgs.</param>
        private static void OnItemsPerPagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LazzyPaginateListBox ctrl = d as LazzyPaginateListBox;

            if (ctrl == null)
            {
                return;
            }

            // This recompute also clamps CurrentPage to the new page count.
            ctrl.UpdatePageCount();

            ctrl.UpdateNavigationPagesRange();
        }

        /// <summary>
        /// Called when the <see cref="ItemsTotalCount"/> is changed.
        /// </summary>
        /// <param name="d">Owner dependency object.</param>
        /// <param name="e">Instance of DependencyPropertyChangedEventArgs.</param>
        private static void OnItemsTotalCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LazzyPaginateListBox ctrl = d as LazzyPaginateListBox;

            if (ctrl == null)
            {
                return;
            }

            // The count is updated before the range, because the window size depends on
            // PagesCount.
            ctrl.UpdatePageCount();

            ctrl.UpdateNavigationPagesRange();
        }

        /// <summary>
        /// Updates the Value of the <see cref="NavigationPagesRange"/> .
        /// </summary>
        private void UpdateNavigationPagesRange()
        {
            // With a single page the window is always just {1}.
            if (this.PagesCount == 1)
            {
                this.NavigationPagesRange = Enumerable.Range(1, 1);
            }
            else if (this.NavigationPagesRange.Contains(this.CurrentPage) && this.NavigationPagesRange.Count() == Math.Min(this.PagesCount, this.NavigationPagesCount) && this.NavigationPagesRange.Max() <= this.PagesCount)
            {
                return;
            }
            else if (this.PagesCount - this.CurrentPage < this.NavigationPagesCount)
            {
                this.NavigationPagesRange = Enumerable.Range(Math.Max(1, this.PagesCount - this.NavigationPagesCount + 1), Math.Min(this.PagesCount, this.NavigationPagesCount));
            }
            else
            {
                // Otherwise the window starts at the current page. For example, with page 4 and a
                // window of 3, the range is 4, 5, 6.
                this.NavigationPagesRange = Enumerable.Range(this.CurrentPage, this.NavigationPagesCount);
            }
        }

        /// <summary>
        /// Updates the value of the <see cref="PagesCount"/> .
        /// </summary>
        private void UpdatePageCount()
        {
            if (this.ItemsPerPage > 0)
            {
                // This is ceiling division. For example, a total of 23 at 5 per page gives 4 + 1 =
                // 5 pages.
                this.PagesCount = (this.ItemsTotalCount / this.ItemsPerPage) + (this.ItemsTotalCount % this.ItemsPerPage == 0 ? 0 : 1);
                // A total of 0 gives 0 pages. It is raised to 1 so that page 1 stays valid.
                if (this.PagesCount == 0)
                {
                    this.PagesCount = 1;
                }

                // A shrinking total moves the user to the new last page. The CurrentPage callback
                // then clears the selection and updates the range before the caller updates the
                // range again.
                if (this.CurrentPage > this.PagesCount)
                {
                    this.CurrentPage = this.PagesCount;
                }
            }
            else
            {
                // With paging off, CurrentPage is not clamped here.
                this.PagesCount = 1;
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
            PrivateRegisterCommandHandler(controlType, command, executedRoutedEventHandler, canExecuteRoutedEventHandler, new InputGesture[] { new KeyGesture(key) });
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
