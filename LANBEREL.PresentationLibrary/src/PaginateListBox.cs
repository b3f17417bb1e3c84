/*
 * Shows a long item collection one page at a time. Callers set OriginalItemsSource and
 * ItemsPerPage, and the control writes the current page's slice into the base ItemsSource, keeps
 * PagesCount in step and maintains NavigationPagesRange, a short window of page numbers for a
 * pager. Changes to the input properties run property-changed callbacks that call UpdatePageCount,
 * UpdateNavigationPagesRange and UpdateItemsSourceForPage in that order, because the later steps
 * read PagesCount and CurrentPage. Four routed commands move CurrentPage and are bound to the
 * Right, Left, Home and End keys for every instance; their CanExecute checks keep it between 1 and
 * PagesCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LANBEREL.Utility.WPF;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace LANBEREL.PresentationLibrary
{
    public class PaginateListBox : ListBox
    {
        static PaginateListBox()
        {
            // Points the control at its own default style, so its template comes from the theme
            // style keyed by this type rather than by ListBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginateListBox),
                new FrameworkPropertyMetadata(typeof(PaginateListBox)));

            ExecutedRoutedEventHandler onNavigateCommand = OnNavigateCommand;
            CanExecuteRoutedEventHandler onQueryNavigateCommand = OnQueryNavigateCommand;

            // The commands must exist before RegisterCommandHandler binds them below; every static
            // field of the class is assigned here, in this order.
            NextPageCommand = new RoutedCommand("NextPage", typeof(PaginateListBox));
            PreviousPageCommand = new RoutedCommand("PreviousPage", typeof(PaginateListBox));
            FirstPageCommand = new RoutedCommand("FirstPage", typeof(PaginateListBox));
            LastPageCommand = new RoutedCommand("LastPage", typeof(PaginateListBox));

            RegisterCommandHandler(typeof(PaginateListBox), NextPageCommand, onNavigateCommand,
                                   onQueryNavigateCommand, Key.Right);
            RegisterCommandHandler(typeof(PaginateListBox), PreviousPageCommand, onNavigateCommand,
                                   onQueryNavigateCommand, Key.Left);
            RegisterCommandHandler(typeof(PaginateListBox), FirstPageCommand, onNavigateCommand,
                                   onQueryNavigateCommand, Key.Home);
            RegisterCommandHandler(typeof(PaginateListBox), LastPageCommand, onNavigateCommand,
                                   onQueryNavigateCommand, Key.End);


            // Defaults are one page, a three-page navigation window that holds only page 1, five
            // items per page and page 1 current.
            PagesCountPropertyKey = DependencyProperty.RegisterReadOnly(
                "PagesCount", typeof(int), typeof(PaginateListBox), new PropertyMetadata(1));

            PagesCountProperty = PagesCountPropertyKey.DependencyProperty;

            NavigationPagesCountProperty = DependencyProperty.Register(
                "NavigationPagesCount", typeof(int), typeof(PaginateListBox),
                new PropertyMetadata(3, OnNavigationPagesCountPropertyChanged));


            NavigationPagesRangePropertyKey = DependencyProperty.RegisterReadOnly("NavigationPagesRange",
                                                                                  typeof(IEnumerable<int>),
                                                                                  typeof(PaginateListBox),
                                                                                  new PropertyMetadata(
                                                                                      Enumerable.Range(1, 1)));

            NavigationPagesRangeProperty = NavigationPagesRangePropertyKey.DependencyProperty;

            ItemsPerPageProperty = DependencyProperty.Register(
                "ItemsPerPage", typeof(int), typeof(PaginateListBox),
                new PropertyMetadata(5, OnItemsPerPagePropertyChanged));

            CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(int), typeof(PaginateListBox),
                                                               new PropertyMetadata(1, OnCurrentPagePropertyChanged));

            OriginalItemsSourceProperty = DependencyProperty.Register(
                "OriginalItemsSource", typeof(IEnumerable), typeof(PaginateListBox),
                new PropertyMetadata(OnOriginalItemsSourceChanged));
        }

        public PaginateListBox()
        {
            ResourceManagerDesigner.SetTheme(this);
        }

        /// <summary>
        /// Hidden from the designer because the shown items are the page slice computed from
        /// OriginalItemsSource; a value assigned here directly is replaced at the next page update.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new IEnumerable ItemsSource
        {
            get { return base.ItemsSource; }
            set { base.ItemsSource = value; }
        }



        public IEnumerable<int> NavigationPagesRange
        {
            get { return (IEnumerable<int>)GetValue(NavigationPagesRangeProperty); }
            // Written through the private key because NavigationPagesRange is registered
            // read-only; SetValue with the public property or a binding cannot change it.
            set { SetValue(NavigationPagesRangePropertyKey, value); }
        }

        public int NavigationPagesCount
        {
            get { return (int)GetValue(NavigationPagesCountProperty); }
            set { SetValue(NavigationPagesCountProperty, value); }
        }

        public int PagesCount
        {
            get { return (int)GetValue(PagesCountProperty); }
            // Also written through its private key, because PagesCount is registered read-only.
            set { SetValue(PagesCountPropertyKey, value); }
        }

        public int CurrentPage
        {
            get { return (int)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }

        /// <summary>
        /// Holds the full item collection; changing it recounts the pages and returns to page 1.
        /// </summary>
        public IEnumerable OriginalItemsSource
        {
            get { return (IEnumerable)GetValue(OriginalItemsSourceProperty); }
            set { SetValue(OriginalItemsSourceProperty, value); }
        }

        public int ItemsPerPage
        {
            get { return (int)GetValue(ItemsPerPageProperty); }
            set { SetValue(ItemsPerPageProperty, value); }
        }

        #region Commands

        public static readonly RoutedCommand NextPageCommand;
        public static readonly RoutedCommand PreviousPageCommand;
        public static readonly RoutedCommand FirstPageCommand;
        public static readonly RoutedCommand LastPageCommand;

        #endregion

        #region Dependency properties
        private static readonly DependencyPropertyKey PagesCountPropertyKey;

        public static readonly DependencyProperty CurrentPageProperty;
        public static readonly DependencyProperty ItemsPerPageProperty;
        public static readonly DependencyProperty PagesCountProperty;
        public static readonly DependencyProperty NavigationPagesCountProperty;
        public static readonly DependencyProperty OriginalItemsSourceProperty;
        private static readonly DependencyPropertyKey NavigationPagesRangePropertyKey;
        public static readonly DependencyProperty NavigationPagesRangeProperty;
        #endregion

        #region Commands handling

        /// <summary>
        /// Class-wide Executed handler shared by all four commands, which dispatches on
        /// args.Command. The target is the instance the class binding fired on, so the cast holds
        /// for this class and its subclasses.
        /// </summary>
        private static void OnNavigateCommand(object target, ExecutedRoutedEventArgs args)
        {
            var paginateListBox = (PaginateListBox)target;

            if (args.Command == NextPageCommand)
                paginateListBox.NextPage();
            else if (args.Command == PreviousPageCommand)
                paginateListBox.PreviousPage();
            else if (args.Command == FirstPageCommand)
                paginateListBox.FirstPage();
            else if (args.Command == LastPageCommand)
                paginateListBox.LastPage();
        }

        /// <summary>
        /// Enables each command only when its move changes the page within 1..PagesCount. For
        /// example, on page 1 of 1 all four commands are disabled, and the move methods below rely
        /// on this check for their bounds.
        /// </summary>
        private static void OnQueryNavigateCommand(object target, CanExecuteRoutedEventArgs args)
        {
            var paginateListBox = (PaginateListBox)target;

            if (args.Command == NextPageCommand)
                args.CanExecute = paginateListBox.CanNextPage();
            else if (args.Command == PreviousPageCommand)
                args.CanExecute = paginateListBox.CanPreviousPage();
            else if (args.Command == FirstPageCommand)
                args.CanExecute = paginateListBox.CanFirstPage();
            else if (args.Command == LastPageCommand)
                args.CanExecute = paginateListBox.CanLastPage();
        }

        private void NextPage()
        {
            CurrentPage++;
        }

        private bool CanNextPage()
        {
            return CurrentPage < PagesCount;
        }

        private void PreviousPage()
        {
            CurrentPage--;
        }

        private bool CanPreviousPage()
        {
            return CurrentPage > 1;
        }

        private void FirstPage()
        {
            CurrentPage = 1;
        }

        private bool CanFirstPage()
        {
            return CurrentPage > 1;
        }

        private void LastPage()
        {
            CurrentPage = PagesCount;
        }

        private bool CanLastPage()
        {
            return CurrentPage != PagesCount;
        }
        #endregion

        #region Dependecy properties handling

        private static void OnOriginalItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var lb = d as PaginateListBox;
            if (lb == null)
                return;

            // UpdatePageCount runs first so that page 1 is known to be valid when the callback
            // runs. The explicit range and slice updates are needed because setting CurrentPage to
            // 1 when it is already 1 raises no change callback.
            lb.UpdatePageCount();
            lb.CurrentPage = 1;
            lb.UpdateNavigationPagesRange();
            lb.UpdateItemsSourceForPage();
        }

        private static void OnNavigationPagesCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var lb = d as PaginateListBox;
            if (lb == null)
                return;

            lb.UpdateNavigationPagesRange();
        }

        private static void OnCurrentPagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var lb = d as PaginateListBox;
            if (lb == null)
                return;

            var newValue = (int)e.NewValue;

            // Values outside 1..PagesCount are stored but leave the selection, the navigation
            // window and the shown items as they were.
            if (newValue > lb.PagesCount || newValue < 1)
                return;

            // The selection is cleared because the items of the old page are about to leave the
            // ItemsSource.
            lb.UnselectAll();
            lb.UpdateNavigationPagesRange();
            lb.UpdateItemsSourceForPage();
        }

        /// <summary>
        /// If CurrentPage is past the new PagesCount after a larger page size, it is moved back to
        /// the last page.
        /// </summary>
        private static void OnItemsPerPagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var lb = d as PaginateListBox;
            if (lb == null)
                return;

            // The range and the slice are refreshed here as well, since CurrentPage may not change
            // and would then trigger no callback of its own.
            lb.UpdatePageCount();
            if (lb.CurrentPage > lb.PagesCount)
                lb.CurrentPage = lb.PagesCount;
            lb.UpdateNavigationPagesRange();
            lb.UpdateItemsSourceForPage();
        }

        #endregion

        #region Properties update

        /// <summary>
        /// Keeps the current window when it still contains CurrentPage, has min(PagesCount,
        /// NavigationPagesCount) entries and holds no page past the end, so moving inside the
        /// window does not shift it. Otherwise the window starts at CurrentPage, or is pinned to
        /// the last pages near the end. With 10 pages and a window of 3, moving from {1,2,3} to
        /// page 4 gives {4,5,6}, and page 9 gives {8,9,10}.
        /// </summary>
        private void UpdateNavigationPagesRange()
        {
            // With a single page the window is just {1}, whatever NavigationPagesCount is.
            if (PagesCount == 1)
            {
                NavigationPagesRange = Enumerable.Range(1, 1);
                return;
            }

            // If the navigation conditions are OK:
            if (NavigationPagesRange.Contains(CurrentPage) &&
                NavigationPagesRange.Count() == Math.Min(PagesCount, NavigationPagesCount) &&
                NavigationPagesRange.All(p => p <= PagesCount))
                return;

            // If CurrentPage is within the last NavigationPagesCount pages:
            if (PagesCount - CurrentPage < NavigationPagesCount)
                NavigationPagesRange = Enumerable.Range(Math.Max(1, PagesCount - NavigationPagesCount + 1),
                                                    Math.Min(PagesCount, NavigationPagesCount));
            else
                NavigationPagesRange = Enumerable.Range(CurrentPage, NavigationPagesCount);
        }

        private void UpdatePageCount()
        {
            // A null source or an ItemsPerPage of zero or less counts as a single page.
            if (OriginalItemsSource != null && ItemsPerPage > 0)
            {
                // Counts by enumerating the whole source; OfType skips null elements, so they are
                // not counted.
                var itemsCount = OriginalItemsSource.OfType<object>().Count();

                // Ceiling division: 12 items at 5 per page gives 12/5 = 2 full pages, plus 1 for
                // the remainder of 2, so 3 pages.
                int val1 = itemsCount / ItemsPerPage;
                int val2;
                if (itemsCount % ItemsPerPage == 0)
                {
                    val2 = 0;
                }
                else
                    val2 = 1;

                PagesCount = val1 + val2;

                // An empty source still reports one page, so CurrentPage 1 stays valid.
                if (PagesCount == 0)
                    PagesCount = 1;
            }
            else
                PagesCount = 1;
        }

        private void UpdateItemsSourceForPage()
        {
            // Without a source, or with ItemsPerPage of zero or less, the unpaged source (possibly
            // null) is shown.
            if (OriginalItemsSource != null && ItemsPerPage > 0)
            {
                // A deferred LINQ query over OriginalItemsSource. Page 3 at 5 per page skips 10
                // items and takes up to 5, so out of 12 items it shows the 11th and 12th.
                base.ItemsSource = OriginalItemsSource.OfType<object>()
                    .Skip((CurrentPage - 1) * ItemsPerPage).Take(ItemsPerPage);
            }
            else
                base.ItemsSource = OriginalItemsSource;
        }

        #endregion

        #region Commands registration

        /// <summary>
        /// Wraps a single key into a KeyGesture with no modifiers.
        /// </summary>
        private static void RegisterCommandHandler(Type controlType, RoutedCommand command,
                                           ExecutedRoutedEventHandler executedRoutedEventHandler,
                                           CanExecuteRoutedEventHandler canExecuteRoutedEventHandler,
                                           Key key)
        {
            PrivateRegisterCommandHandler(
                controlType,
                command,
                executedRoutedEventHandler,
                canExecuteRoutedEventHandler,
                new KeyGesture(key));
        }

        private static void PrivateRegisterCommandHandler(
            Type controlType,
            RoutedCommand command,
            ExecutedRoutedEventHandler executedRoutedEventHandler,
            CanExecuteRoutedEventHandler canExecuteRoutedEventHandler,
            params InputGesture[] inputGestures)
        {
            // Class-level bindings apply to every instance of controlType, so no per-instance
            // setup is needed; each gesture gets its own InputBinding to the command.
            CommandManager.RegisterClassCommandBinding(controlType, new CommandBinding(command, executedRoutedEventHandler, canExecuteRoutedEventHandler));

            if (inputGestures != null)
                for (int i = 0; i < inputGestures.Length; i++)
                    CommandManager.RegisterClassInputBinding(controlType, new InputBinding(command, inputGestures[i]));
        }

        #endregion
    }
}
