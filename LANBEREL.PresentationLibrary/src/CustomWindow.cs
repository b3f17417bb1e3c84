/*
 * Date input control made of a text box and a drop-down month grid, with previous/next month
 * buttons and three year toggle buttons. DateValue is the bound value: a full-length valid date
 * typed in, a picked day button or cleared text sets it, and external changes are written back
 * into the text box. _selectedDate only decides which month the grid shows, while _insertDate
 * holds the date parsed from the text when the drop-down opens and marks that day as checked.
 * Update rebuilds the header, day buttons and year captions from these fields, after
 * OnApplyTemplate has found the parts and run Init.
 */
using System;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows;
using System.ComponentModel;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Окно-холст с минимальным функционалом
    /// </summary>
    public class CustomWindow : Window
    {
        public static readonly RoutedCommand CloseCommand;
        public static readonly RoutedCommand MinimizeCommand;
        public static readonly RoutedCommand MaximizeCommand;
        /// <summary>
        /// Registered with empty metadata, so HeaderContent starts as null and both Boolean
        /// properties start as false, with no change callbacks.
        /// </summary>
        public static readonly DependencyProperty HeaderContentProperty;
        public static readonly DependencyProperty IsDialogBoxModeProperty;
        public static readonly DependencyProperty IsCommandsActiveProperty;

        /// <summary>
        /// Статический конструктор класса.
        /// </summary>
        static CustomWindow()
        {
            HeaderContentProperty = DependencyProperty.Register("HeaderContent", typeof(FrameworkElement), typeof(CustomWindow), new PropertyMetadata());
            IsDialogBoxModeProperty = DependencyProperty.Register("IsDialogBoxMode", typeof(Boolean), typeof(CustomWindow),new PropertyMetadata());
            IsCommandsActiveProperty = DependencyProperty.Register("IsCommandsActive", typeof(Boolean), typeof(CustomWindow), new PropertyMetadata());
            Type windowType = typeof(CustomWindow);
            // Default style lookup stays on the plain Window style, so a CustomWindow without its
            // own Style looks like an ordinary Window.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(windowType, new FrameworkPropertyMetadata(typeof(Window)));

            ExecutedRoutedEventHandler onTitleCommand = OnTitleCommand;
            CanExecuteRoutedEventHandler onQueryTitleCommand = OnQueryTitleCommand;
            CloseCommand = new RoutedCommand("Close", windowType);
            MinimizeCommand = new RoutedCommand("Minimize", windowType);
            MaximizeCommand = new RoutedCommand("Maximize", windowType);
            // Class bindings apply to every CustomWindow instance and hand the window to the
            // handlers as target, which is why the handlers can cast it to CustomWindow.
            CommandManager.RegisterClassCommandBinding(windowType, new CommandBinding(CloseCommand, onTitleCommand, onQueryTitleCommand));
            CommandManager.RegisterClassCommandBinding(windowType, new CommandBinding(MinimizeCommand, onTitleCommand, onQueryTitleCommand));
            CommandManager.RegisterClassCommandBinding(windowType, new CommandBinding(MaximizeCommand, onTitleCommand, onQueryTitleCommand));
            // Minimize reports CanExecute false while minimized, so this callback forces a command
            // requery after the state changes back.
            WindowStateProperty.OverrideMetadata(typeof(CustomWindow), new FrameworkPropertyMetadata(WindowStateChangedCallback));
        }
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public CustomWindow()
        {
            Closing += new CancelEventHandler(CustomWindow_Closing);
        }
        /// <summary>
        /// Обработчик закрытия дочернего окна.
        /// </summary>
        /// <param name="sender">Источник сообщения.</param>
        /// <param name="e">Аргументы события.</param>
        protected virtual void CustomWindow_Closing(object sender, CancelEventArgs e)
        {
            // Unless a derived class overrides this, every Closing event is cancelled, including
            // the one raised by Window.Close in OnTitleCommand, so the window stays open.
            e.Cancel = true;
        }

        /// <summary>
        /// Обработчик изменения состояния окна.
        /// </summary>
        /// <param name="d">Окно.</param>
        /// <param name="e">Аргументы.</param>
        private static void WindowStateChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only non-minimized states trigger a requery, which is enough to re-enable Minimize
            // after a restore or maximize.
            if (d is Window && (WindowState)e.NewValue != WindowState.Minimized)
                CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Обработчик команд титлбара окна: Свернуть, Закрыть дочернее окно.
        /// </summary>
        /// <param name="target">Окно в котором произошло действие.</param>
        /// <param name="args">Аргументы события.</param>
        private static void OnTitleCommand(Object target, ExecutedRoutedEventArgs args)
        {
            CustomWindow window = (CustomWindow)target;
            if (args.Command == CloseCommand)
            {
                // Shift held on either side, or demo mode, bypasses OnClose and calls
                // Window.Close, which still raises Closing.
                if (((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))) || PresentationConfig.IsDemoMode)
                {
                    window.Close();
                    return;
                }
                // Default path: OnClose, which in this class hides the window, so the same
                // instance can be shown again.
                window.OnClose();
            }
            else if (args.Command == MinimizeCommand)
            {
                window.WindowState = WindowState.Minimized;
            }
            else if (args.Command == MaximizeCommand)
            {
                // Maximize toggles: a maximized window returns to Normal, and any other state,
                // including Minimized, becomes Maximized.
                if (window.WindowState == WindowState.Maximized)
                {
                    window.WindowState = WindowState.Normal;
                }
                else
                {
                    window.WindowState = WindowState.Maximized;
                }
            }
        }
        /// <summary>
        /// Обработчик обретения доступности команд титлбара окна: Свернуть, Закрыть дочернее окно.
        /// </summary>
        /// <param name="target">Окно в котором произошло действие.</param>
        /// <param name="args">Аргументы события.</param>
        private static void OnQueryTitleCommand(Object target, CanExecuteRoutedEventArgs args)
        {
            CustomWindow window = (CustomWindow)target;
            if (args.Command == CloseCommand)
            {
                args.CanExecute = true; // command for close button
            }
            else if (args.Command == MinimizeCommand)
            {
                // Disabled while minimized; WindowStateChangedCallback triggers the requery that
                // re-enables it.
                args.CanExecute = window.WindowState != WindowState.Minimized;
            }
            else if (args.Command == MaximizeCommand)
            {
                args.CanExecute = true;
            }
        }

        /// <summary>
        /// Контент заголовка окна для наследников.
        /// </summary>
        public FrameworkElement HeaderContent
        {
            get { return (FrameworkElement)GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }

        /// <summary>
        /// Включен режим диалогового окна.
        /// </summary>
        public bool IsDialogBoxMode
        {
            get { return (Boolean)GetValue(IsDialogBoxModeProperty); }
            set { SetValue(IsDialogBoxModeProperty, value); }
        }

        /// <summary>
        /// Признак того, что на окне включены кнопки титлбара(Свернуть, Закрыть).
        /// </summary>
        public Boolean IsCommandsActive
        {
            get { return (Boolean)GetValue(IsCommandsActiveProperty); }
            set { SetValue(IsCommandsActiveProperty, value); }
        }

        /// <summary>
        /// При закрытии окна.
        /// </summary>
        protected virtual void OnClose()
        {
            // Hide keeps the window object and its state, unlike Close; derived classes may
            // override this to act differently.
            Hide();
        }
    }
}
