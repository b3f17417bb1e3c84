/*
 * Dialog with a single close action. OnApplyTemplate looks up the content region and two close
 * buttons by part name, then wires any stored close command onto both. Commands set through the
 * indexer are kept in _commands, so they apply whether they arrive before or after the template.
 * CanExecute allows every command.
 */
namespace LANBEREL.PresentationLibrary.UserDialogs
{
    using System.Windows;
    using System.Windows.Controls;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.WPF;
    using MSCommand = Microsoft.Practices.Prism.Commands;
    using System.Windows.Input;

    public class MessageDialog: DataTemplateUserConfirmDialog
    {
        private Button PART_TopClose;
        private Button PART_Close;

        static MessageDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MessageDialog), new FrameworkPropertyMetadata(typeof(MessageDialog)));
        }
        public MessageDialog()
        {
            ResourceManagerDesigner.SetTheme(this);
        }

        public override void OnApplyTemplate()
        {
            base.PART_ContentRegion = this.GetTemplateChild("PART_ContentRegion") as ContentControl;
            this.PART_TopClose = this.GetTemplateChild("PART_TopClose") as Button;
            this.PART_Close = this.GetTemplateChild("PART_Close") as Button;

            this.InitializeComponent();
        }

        /// <summary>
        /// Runs after the part lookup; when a close command is stored, both buttons get it here, so
        /// both parts must exist in the template because they are used without a null check.
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();

            if (_commands.ContainsKey("utility:CloseCommand"))
            {
                PART_TopClose.Command = _commands["utility:CloseCommand"];
                PART_Close.Command = _commands["utility:CloseCommand"];
            }

        }
        /// <summary>
        /// Only "utility:CloseCommand" is handled, and other names are ignored. Before the template
        /// is applied the buttons are null, so the command is only stored and is wired later by
        /// InitializeComponent.
        /// </summary>
        public override ICommand this[string commnandName]
        {
            set
            {
                switch (commnandName)
                {
                    case "utility:CloseCommand":
                        _commands[commnandName] = value;
                        if (PART_Close.IsNotNull() && PART_TopClose.IsNotNull())
                        {
                            PART_TopClose.Command = value;
                            PART_Close.Command = value;
                        }
                        break;
                }
            }
        }
        public override bool CanExecute(string commandName)
        {
            return true;
        }
    }
}
