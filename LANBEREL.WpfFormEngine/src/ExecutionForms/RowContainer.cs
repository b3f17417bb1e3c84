/*
 * Wraps a table row in a templated control that can offer a delete link. The commands passed to
 * the constructor decide, when the template is applied, whether the template's delete label is
 * shown and its hyperlink wired up. In view mode, or when there are no commands, nothing is set
 * up. Deleting a row only raises OnCommandRaise with RemoveCommand, and subscribers are left to
 * remove the row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.Events;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Контейнер строк, применяемый, когда таблица имеет строки с переменным количеством колонок.
    /// Поведение контейнера, например, ссылка и соответствующее действие (удалить)
    /// </summary>
    public class RowContainer : ContentControl
    {
        #region Fields

        private System.Windows.Documents.Hyperlink PART_RowDelLink;
        private System.Windows.Controls.Label PART_DelLabel;
        /// <summary>
        /// Null when the parameterless constructor is used, which turns off every command.
        /// </summary>
        private RowContainerCommands? _commandFlags;

        #endregion

        #region Constructors

        static RowContainer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RowContainer), new FrameworkPropertyMetadata(typeof(RowContainer)));
            // Reuses ExControl.ViewModeProperty through AddOwner instead of registering a separate
            // property.
            ViewModeProperty = ExControl.ViewModeProperty.AddOwner(typeof(RowContainer));
        }

        public RowContainer()
            : base()
        {
            ResourceManagerDesigner.SetTheme(this);            
        }

        public RowContainer(RowContainerCommands commands)
            : this()
        {
            this._commandFlags = commands;
        }

        #endregion

        #region Properties
        public static readonly DependencyProperty ViewModeProperty;
        public bool ViewMode
        {
            get { return (bool)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }
        #endregion

        #region Event definition
        public event EventHandler<RowContainerArgs> OnCommandRaise;
        #endregion

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_DelLabel = this.GetTemplateChild("PART_DelLabel") as System.Windows.Controls.Label;

            PART_RowDelLink = this.GetTemplateChild("PART_RowDelLink") as System.Windows.Documents.Hyperlink;
            ConfigureContainerForCommands();
        }


        private void ConfigureContainerForCommands()
        {
            // ViewMode is read only when the template is applied. Changing it later does not show
            // or hide the delete link.
            if (_commandFlags == null || ViewMode)
                return;

            // A flags check, so RemoveCommand still applies when it is combined with other
            // commands.
            if (_commandFlags.Value.HasFlag(RowContainerCommands.RemoveCommand))
            {
                PART_DelLabel.Visibility = Visibility.Visible;
                PART_RowDelLink.Click += OnRowDelete;
            }

        }

        /// <summary>
        /// Public, so code can request a deletion without the link being clicked. The raised
        /// arguments always carry RemoveCommand.
        /// </summary>
        public void DeleteRow()
        {
            var handler = OnCommandRaise;
            if (handler != null)
                handler(this, new RowContainerArgs() { RaisedCommand = RowContainerCommands.RemoveCommand });
        }
        #endregion

        #region Event Handling

        private void OnRowDelete(object sender, RoutedEventArgs e)
        {
            DeleteRow();
        }
        #endregion
    }
}
