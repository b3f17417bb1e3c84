/*
 * Dialog with confirm, reject, close and cancel buttons taken from its template by part name.
 * Commands arrive through the indexer keyed by name and are stored in _commands. If the buttons
 * already exist they are wired at once; otherwise InitializeComponent wires them after
 * OnApplyTemplate has found the parts. The close command drives both PART_Close and PART_Cancel,
 * while the cancel command goes to PART_Reject.
 */
namespace LANBEREL.PresentationLibrary.UserDialogs
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.WPF;
    using MSCommand= Microsoft.Practices.Prism.Commands;


    public class UserConfirmDialog : DataTemplateUserConfirmDialog
    {
        private Button PART_Cancel;
        private Button PART_Confirm;
        private Button PART_Close;
        private Button PART_Reject;        

        static UserConfirmDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UserConfirmDialog), new FrameworkPropertyMetadata(typeof(UserConfirmDialog)));
        }

        public UserConfirmDialog()
        {
            ResourceManagerDesigner.SetTheme(this);
        }

         /// <summary>
         /// Unknown names fall through the switch and are neither stored nor applied. Each button
         /// is checked separately, so a template lacking one part still has the others wired.
         /// </summary>
         public override ICommand this[string commnandName]
        {
            set
            {
                switch (commnandName)
                {
                    case "utility:OKCommand":
                        _commands[commnandName] = value;
                        if (PART_Confirm.IsNotNull())
                        {
                            PART_Confirm.Command = value;
                        }
                        break;

                    case "utility:CancelCommand":
                        _commands[commnandName] = value;
                        if (PART_Reject.IsNotNull())
                        {
                            PART_Reject.Command = value;
                        }
                        break;

                    case "utility:CloseCommand":
                        _commands[commnandName] = value;
                        if (PART_Close.IsNotNull())
                        {
                            PART_Close.Command = value;
                        }
                        if (PART_Cancel.IsNotNull())
                        {
                            PART_Cancel.Command = value;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The part lookups must come first, because InitializeComponent assigns commands to these
        /// fields.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.PART_ContentRegion = this.GetTemplateChild("PART_ContentRegion") as ContentControl;
            this.PART_Confirm = this.GetTemplateChild("PART_Confirm") as Button;
            this.PART_Cancel = this.GetTemplateChild("PART_Cancel") as Button;
            this.PART_Close = this.GetTemplateChild("PART_Close") as Button;
            this.PART_Reject = this.GetTemplateChild("PART_Reject") as Button;

            this.InitializeComponent();
        }

        /// <summary>
        /// Every command is reported as executable, whatever its name.
        /// </summary>
        public override bool CanExecute(string commandName)
        {
            return true;
        }

        /// <summary>
        /// Unlike the indexer, these assignments have no null checks, so each part whose command is
        /// stored must exist in the template.
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();

            if (_commands.ContainsKey("utility:OKCommand"))
            {
                PART_Confirm.Command = _commands["utility:OKCommand"];
            }

            if (_commands.ContainsKey("utility:CancelCommand"))
            {
                PART_Reject.Command = _commands["utility:CancelCommand"];
            }

            if (_commands.ContainsKey("utility:CloseCommand"))
            {
                PART_Close.Command = _commands["utility:CloseCommand"];
                PART_Cancel.Command = _commands["utility:CloseCommand"];
            }
        }
    }
}
