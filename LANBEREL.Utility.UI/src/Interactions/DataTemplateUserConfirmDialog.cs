using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Base of the user dialogs: DialogData shown through the DialogContent template in the
    /// PART_ContentRegion part, and buttons driven by commands set by name ("utility:OKCommand",
    /// "utility:CancelCommand", "utility:CloseCommand"). Each dialog says through CanExecute when
    /// a command may run; the commands are asked again whenever DialogData changes.
    /// </summary>
    public abstract class DataTemplateUserConfirmDialog : Control
    {
        public static readonly DependencyProperty DialogDataProperty = DependencyProperty.Register(
            "DialogData", typeof(object), typeof(DataTemplateUserConfirmDialog),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => CommandManager.InvalidateRequerySuggested(),
                (d, baseValue) => ((DataTemplateUserConfirmDialog)d).DataCoerce(baseValue)));

        public static readonly DependencyProperty DialogContentProperty = DependencyProperty.Register(
            "DialogContent", typeof(DataTemplate), typeof(DataTemplateUserConfirmDialog), new PropertyMetadata(null));

        /// <summary>
        /// The commands set so far, kept until the template's buttons exist.
        /// </summary>
        protected readonly Dictionary<string, ICommand> _commands = new Dictionary<string, ICommand>();

        protected ContentControl PART_ContentRegion;

        public object DialogData
        {
            get { return GetValue(DialogDataProperty); }
            set { SetValue(DialogDataProperty, value); }
        }

        public DataTemplate DialogContent
        {
            get { return (DataTemplate)GetValue(DialogContentProperty); }
            set { SetValue(DialogContentProperty, value); }
        }

        public abstract ICommand this[string commandName] { set; }

        public abstract bool CanExecute(string commandName);

        /// <summary>
        /// Shows DialogData through DialogContent; derived dialogs wire their buttons after this.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            if (PART_ContentRegion == null)
            {
                return;
            }

            PART_ContentRegion.SetBinding(ContentControl.ContentProperty, new Binding { Path = new PropertyPath(DialogDataProperty), Source = this });
            PART_ContentRegion.SetBinding(ContentControl.ContentTemplateProperty, new Binding { Path = new PropertyPath(DialogContentProperty), Source = this });
        }

        /// <summary>
        /// A dialog raised without data shows an empty text.
        /// </summary>
        protected virtual object DataCoerce(object baseValue)
        {
            return baseValue ?? string.Empty;
        }
    }
}
