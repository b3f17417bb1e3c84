/*
 * Pages through a numbered list by holding CurrentPage, PagesCount and NavigationPagesRange, a run
 * of consecutive page numbers that the template can show as buttons. Four routed commands, bound
 * once per type with the Right, Left, Home and End keys, move CurrentPage, and their can-execute
 * checks keep those moves within 1..PagesCount. A change to CurrentPage, PagesCount or
 * NavigationPagesCount ends in UpdateNavigationPagesRange, which rebuilds the run when needed and
 * asks the command manager to re-query. The run is registered as a read-only dependency property,
 * so outside bindings and SetValue cannot write it; writes go through the key in the property
 * setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Pager with buttons for a window of page numbers and arrow, Home and End shortcuts.
    /// </summary>
    public class PagesControl : UserControl
    {
        #region Private Static Fields and Constants

        /// <summary>
        /// The commands belong to PagesControl, and the static constructor binds them for every
        /// instance, so a template button can use them without a CommandBinding of its own.
        /// </summary>
        public static readonly RoutedCommand NextPageCommand = new RoutedCommand("NextPage", typeof(PagesControl));
        public static readonly RoutedCommand PreviousPageCommand = new RoutedCommand("PreviousPage", typeof(PagesControl));
        public static readonly RoutedCommand FirstPageCommand = new RoutedCommand("FirstPage", typeof(PagesControl));
        public static readonly RoutedCommand LastPageCommand = new RoutedCommand("LastPage", typeof(PagesControl));

        /// <summary>
        /// Values outside 1..PagesCount are still stored; only the window update is skipped for
        /// them.
        /// </summary>
        public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(int), typeof(PagesControl),
            new PropertyMetadata(1, OnCurrentPagePropertyChanged));

        /// <summary>
        /// Page count changes rebuild the window through the same handler as the window size.
        /// </summary>
        public static readonly DependencyProperty PagesCountProperty = DependencyProperty.Register("PagesCount", typeof(int), typeof(PagesControl),
            new PropertyMetadata(1, OnNavigationPagesCountPropertyChanged));

        /// <summary>
        /// Size of the window, 3 by default. When it is larger than PagesCount, the end-pinned
        /// branch of UpdateNavigationPagesRange shortens the window to PagesCount.
        /// </summary>
        public static readonly DependencyProperty NavigationPagesCountProperty = DependencyProperty.Register("NavigationPagesCount", typeof(int), typeof(PagesControl),
            new PropertyMetadata(3, OnNavigationPagesCountPropertyChanged));

        /// <summary>
        /// The default window holds only page 1, which matches the defaults of 1 for PagesCount and
        /// CurrentPage.
        /// </summary>
        private static readonly DependencyPropertyKey NavigationPagesRangePropertyKey =
            DependencyProperty.RegisterReadOnly("NavigationPagesRange", typeof(IEnumerable<int>), typeof(PagesControl),
            new PropertyMetadata(Enumerable.Range(1, 1)));
        public static readonly DependencyProperty NavigationPagesRangeProperty = NavigationPagesRangePropertyKey.DependencyProperty;

        #endregion

        #region Static Constructor
        static PagesControl()
        {
            // Makes the control use a default style keyed to its own type rather than the one for
            // UserControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PagesControl), new FrameworkPropertyMetadata(typeof(PagesControl)));

            // One pair of handlers serves all four commands; each handler branches on
            // args.Command.
            ExecutedRoutedEventHandler executed = OnNavigateCommand;
            CanExecuteRoutedEventHandler canExecute = OnQueryNavigateCommand;
            // Key gestures are registered per class, so they work while focus is inside any
            // PagesControl.
            RegisterCommandHandler(typeof(PagesControl), NextPageCommand, executed, canExecute, Key.Right);
            RegisterCommandHandler(typeof(PagesControl), PreviousPageCommand, executed, canExecute, Key.Left);
            RegisterCommandHandler(typeof(PagesControl), FirstPageCommand, executed, canExecute, Key.Home);
            RegisterCommandHandler(typeof(PagesControl), LastPageCommand, executed, canExecute, Key.End);
        }
        #endregion // Static Constructor

        #region Constructors

        public PagesControl()
        {
            ResourceManagerDesigner.SetTheme(this);
        }
        #endregion // Constructors

        #region Public Properties

        public IEnumerable<int> NavigationPagesRange
        {
            get
            {
                return (IEnumerable<int>)GetValue(NavigationPagesRangeProperty);
            }
            set
            {
                SetValue(NavigationPagesRangePropertyKey, value);
            }
        }

        public int NavigationPagesCount
        {
            get
            {
                return (int)GetValue(NavigationPagesCountProperty);
            }
            set
            {
                SetValue(NavigationPagesCountProperty, value);
            }
        }

        public int PagesCount
        {
            get
            {
                return (int)GetValue(PagesCountProperty);
            }
            set
            {
                SetValue(PagesCountProperty, value);
            }
        }

        public int CurrentPage
        {
            get
            {
                return (int)GetValue(CurrentPageProperty);
            }
            set
            {
                SetValue(CurrentPageProperty, value);
            }
        }
        #endregion // Public Properties

        #region Private Methods
        /// <summary>
        /// The binding is registered on the PagesControl class, so the target here is always a
        /// PagesControl and the cast holds.
        /// </summary>
        private static void OnNavigateCommand(object target, ExecutedRoutedEventArgs args)
        {
            PagesControl pagination = (PagesControl)target;
            if (args.Command == NextPageCommand)
                pagination.NextPage();
            else if (args.Command == PreviousPageCommand)
                pagination.PreviousPage();
            else if (args.Command == FirstPageCommand)
                pagination.FirstPage();
            else if (args.Command == LastPageCommand)
                pagination.LastPage();
        }

        /// <summary>
        /// These checks decide whether buttons and keys are enabled. NextPage and PreviousPage step
        /// without bounds, so only these checks keep command navigation inside 1..PagesCount.
        /// </summary>
        private static void OnQueryNavigateCommand(object target, CanExecuteRoutedEventArgs args)
        {
            PagesControl pagination = (PagesControl)target;
            if (args.Command == NextPageCommand)
                args.CanExecute = pagination.CanNextPage();
            else if (args.Command == PreviousPageCommand)
                args.CanExecute = pagination.CanPreviousPage();
            else if (args.Command == FirstPageCommand)
                args.CanExecute = pagination.CanFirstPage();
            else if (args.Command == LastPageCommand)
                args.CanExecute = pagination.CanLastPage();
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
            // A current page above PagesCount also counts as not last, so End brings it back.
            return CurrentPage != PagesCount;
        }

        /// <summary>
        /// Shared by PagesCount and NavigationPagesCount. It rebuilds the window for either change
        /// whatever CurrentPage is, unlike the CurrentPage handler, which skips out-of-range pages.
        /// </summary>
        private static void OnNavigationPagesCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PagesControl p = d as PagesControl;
            if (p == null)
            {
                return;
            }
            p.UpdateNavigationPagesRange();
        }
        private static void OnCurrentPagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PagesControl p = d as PagesControl;
            if (p == null)
            {
                return;
            }
            int newPage = (int)e.NewValue;
            // An out-of-range page leaves the previous window in place.
            if (newPage > p.PagesCount || newPage < 1)
            {
                return;
            }

            p.UpdateNavigationPagesRange();
        }

        /// <summary>
        /// The window changes only when it no longer suits the current page. Example with 10 pages
        /// and window 3: from 4..6, moving to 5 keeps 4..6; moving to 7 gives 7..9 because 10 - 7 =
        /// 3 is not below 3; moving on to 10 gives 8..10; stepping back to 9 and 8 keeps 8..10;
        /// reaching 7 again gives 7..9.
        /// </summary>
        private void UpdateNavigationPagesRange()
        {
            // A single page shows only page 1 and stops here.
            if (PagesCount == 1)
            {
                NavigationPagesRange = Enumerable.Range(1, 1);
                // Commands are re-queried so the arrow keys and buttons pick up the new limits.
                CommandManager.InvalidateRequerySuggested();
                return;
            }
            // Keeps the window when it already shows the current page at its full size, so moving
            // inside the window does not scroll it.
            if (NavigationPagesRange.Contains(CurrentPage) && NavigationPagesRange.Count() == Math.Min(PagesCount, NavigationPagesCount) && NavigationPagesRange.Last() <= PagesCount)
            {
                // The last condition rejects a window that runs past a reduced PagesCount. With
                // window 8..10 and CurrentPage 8, lowering PagesCount to 9 fails that check, and
                // since 9 - 8 < 3 the window is rebuilt as 7..9.
                return;
            }
            // Near the end the window is pinned to the last pages. Example: 10 pages, window 3,
            // page 9 gives 8..10.
            if (PagesCount - CurrentPage < NavigationPagesCount)
            {
                // Math.Max keeps the start at 1, and Math.Min shortens the run when there are
                // fewer pages than the window size. Example: 2 pages, window 3 and page 1 give 2 -
                // 1 < 3, so the start is max(1, 0) = 1 with count min(2, 3) = 2, giving 1..2.
                NavigationPagesRange = Enumerable.Range((Math.Max(1, PagesCount - NavigationPagesCount + 1)), Math.Min(PagesCount, NavigationPagesCount));
            }
            else
            {
                // Otherwise the window starts at the current page, for example page 4 with window
                // 3 gives 4..6.
                NavigationPagesRange = Enumerable.Range(CurrentPage, NavigationPagesCount);
            }
            // Re-querying after each rebuild lets Home, End and the arrows re-evaluate against the
            // new CurrentPage and PagesCount.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Wraps each plain key, with no modifier, in a KeyGesture, so a press of that key runs the
        /// command on the focused PagesControl when CanExecute allows it.
        /// </summary>
        private static void RegisterCommandHandler(Type controlType, RoutedCommand command, ExecutedRoutedEventHandler executedRoutedEventHandler,
            CanExecuteRoutedEventHandler canExecuteRoutedEventHandler, params Key[] keys)
        {
            List<KeyGesture> keyGestures = new List<KeyGesture>(keys.Length);
            foreach (Key key in keys)
                keyGestures.Add(new KeyGesture(key));

            PrivateRegisterCommandHandler(controlType, command, executedRoutedEventHandler, canExecuteRoutedEventHandler, keyGestures.ToArray());
        }

        /// <summary>
        /// Binds the command and its key gestures at class level for every instance of the type.
        /// </summary>
        private static void PrivateRegisterCommandHandler(Type controlType, RoutedCommand command, ExecutedRoutedEventHandler executedRoutedEventHandler,
            CanExecuteRoutedEventHandler canExecuteRoutedEventHandler, params InputGesture[] inputGestures)
        {
            // Called only from the static constructor, so each binding is added once for the type
            // and shared by all its instances.
            CommandManager.RegisterClassCommandBinding(controlType, new CommandBinding(command, executedRoutedEventHandler, canExecuteRoutedEventHandler));
            // A params array is null only when a caller passes null explicitly; the command
            // binding is still added, but no key gestures are registered.
            if (inputGestures != null)
            {
                for (int i = 0; i < inputGestures.Length; ++i)
                {
                    CommandManager.RegisterClassInputBinding(controlType, new InputBinding(command, inputGestures[i]));
                }
            }
        }

        #endregion // Private Methods
    }
}
