/*
 * Dialog whose confirm action depends on DialogData, with confirm, close and cancel buttons taken
 * from its template. Commands set through the indexer are stored in _commands and applied at once
 * if the part exists. Otherwise InitializeComponent applies them after OnApplyTemplate has looked
 * up the parts. The confirm button also gets its CommandParameter bound to DialogData, so the
 * command receives the current data. CanExecute refuses the OK command while DialogData is null or
 * an empty string.
 */
namespace LANBEREL.PresentationLibrary.UserDialogs
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.WPF;
    using MSCommand=Microsoft.Practices.Prism.Commands;



    public class UserInputDialog : DataTemplateUserConfirmDialog
    {
        private Button PART_Confirm;
        private Button PART_Close;
        private Button PART_Cancel;

        static UserInputDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UserInputDialog), new FrameworkPropertyMetadata(typeof(UserInputDialog)));
        }

        public UserInputDialog()
        {
            ResourceManagerDesigner.SetTheme(this);
        }

        public override ICommand this[string commnandName]
        {
            set
            {
                switch (commnandName)
                {
                    case "utility:OKCommand":
                        _commands[commnandName] = value;
                        if (PART_Confirm != null)
                        {
                            BindingConfirm(value);
                        }
                        break;

                    case "utility:CloseCommand":
                        _commands[commnandName] = value;
                        if (PART_Close != null)
                        {
                            PART_Close.Command = value;
                        }
                        break;

                    case "utility:CancelCommand":
                        _commands[commnandName] = value;
                        if (PART_Cancel != null)
                        {
                            PART_Cancel.Command = value;
                        }
                        break;
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.PART_ContentRegion = this.GetTemplateChild("PART_ContentRegion") as ContentControl;
            this.PART_Confirm = this.GetTemplateChild("PART_Confirm") as Button;
            this.PART_Close = this.GetTemplateChild("PART_Close") as Button;
            this.PART_Cancel = this.GetTemplateChild("PART_Cancel") as Button;

            this.InitializeComponent();
        }

        // 验证委托函数是否可以执行
        public override bool CanExecute(string commandName)
        {
            // Example: a DialogData of "" or null gives false for OK, while "abc" or any
            // non-string object gives true. Other command names always return true.
            if (commandName == "utility:OKCommand")
            {
                if (DialogData == null || string.Empty.Equals(DialogData))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the incoming value unchanged, so DialogData keeps any value exactly as given.
        /// </summary>
        protected override object DataCoerce(object baseValue)
        {
            return baseValue;
        }

        /// <summary>
        /// Only the cancel part is null-checked here; the confirm and close parts must exist in the
        /// template whenever their commands are stored.
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();

            if (_commands.ContainsKey("utility:OKCommand"))
            {
                BindingConfirm(_commands["utility:OKCommand"]);
            }

            if (_commands.ContainsKey("utility:CloseCommand"))
            {
                PART_Close.Command = _commands["utility:CloseCommand"];
            }

            if (_commands.ContainsKey("utility:CancelCommand"))
            {
                if (PART_Cancel != null)
                {
                    PART_Cancel.Command = _commands["utility:CancelCommand"];
                }
            }
        }

        /// <summary>
        /// The binding follows DialogData live, so later changes reach the command parameter
        /// without rerunning this method; calling it again replaces the earlier binding.
        /// </summary>
        private void BindingConfirm(ICommand command)
        {
            PART_Confirm.Command = command;

            var binding = new Binding();
            binding.Path = new PropertyPath(UserInputDialog.DialogDataProperty);
            binding.Source = this;

            PART_Confirm.SetBinding(ButtonBase.CommandParameterProperty,binding);
        }


     
    }
}
