/*
 * Shows editable content in a popup opened by a toggle button, validates that content on opening,
 * and copies values between the popup and its targets through a SetterCollection. OnApplyTemplate
 * finds the template parts and LoadInit wires their handlers and applies size, placement, header
 * and content, so every handler depends on those parts. Checking the toggle runs validation and,
 * when it passes and GetTargetValue is set, pulls target values into the popup. Enter pushes popup
 * values to the targets and unchecks the toggle, while Cancel only unchecks it. OnExTabCenterMode
 * fits the popup over the enclosing ExTabControl each time it opens.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility.WPF;
using System.ComponentModel;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class ExPopupPanel : ContentControl, IFormViewMode
    {
        private System.Windows.Controls.Primitives.ToggleButton PART_Button;
        private PopupNonTopmost PART_Popup;
        private ContentControl PART_Content;
        private TextBlock PART_Header;
        private Button PART_Enter;
        private Button PART_Cancel;

        #region Property
        /// <summary>
        /// Zero, the default, makes LoadInit leave the popup's template height untouched.
        /// PopupWidth follows the same rule.
        /// </summary>
        public static readonly DependencyProperty PopupHeightProperty =
          DependencyProperty.Register("PopupHeight", typeof(double), typeof(ExPopupPanel), new PropertyMetadata(0.0));

        public double PopupHeight
        {
            get { return (double)GetValue(PopupHeightProperty); }
            set { SetValue(PopupHeightProperty, value); }
        }


        /// <summary>
        /// Only takes effect in the designer, where LoadInit opens the popup and keeps it open.
        /// </summary>
        public static readonly DependencyProperty StayOpenInDesignModeProperty =
            DependencyProperty.Register("StayOpenInDesignMode", typeof(bool), typeof(ExPopupPanel), new PropertyMetadata(false));
        public bool StayOpenInDesignMode
        {
            get { return (bool)GetValue(StayOpenInDesignModeProperty); }
            set { SetValue(StayOpenInDesignModeProperty, value); }
        }

        public static readonly DependencyProperty PopupWidthProperty =
          DependencyProperty.Register("PopupWidth", typeof(double), typeof(ExPopupPanel), new PropertyMetadata(0.0));
        public double PopupWidth
        {
            get { return (double)GetValue(PopupWidthProperty); }
            set { SetValue(PopupWidthProperty, value); }
        }

        /// <summary>
        /// PopupContentChange mirrors every change into Content, so setting PopupContent also
        /// replaces the control's own content.
        /// </summary>
        public static readonly DependencyProperty PopupContentProperty =
          DependencyProperty.Register(
          "PopupContent",
          typeof(UIElement),
          typeof(ExPopupPanel),
          new PropertyMetadata(null, PopupContentChange));

        public UIElement PopupContent
        {
            get { return (UIElement)GetValue(PopupContentProperty); }
            set { SetValue(PopupContentProperty, value); }
        }

        public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register(
           "Header",
           typeof(string),
           typeof(ExPopupPanel),
           new PropertyMetadata(null));

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Each constructor gives it a new collection, so instances never share one default
        /// collection. Outside the designer LoadInit makes this control its parent.
        /// </summary>
        public static readonly DependencyProperty SettersProperty = DependencyProperty.Register(
            "Setters",
            typeof(SetterCollection),
            typeof(ExPopupPanel), new PropertyMetadata(null));
        public SetterCollection Setters
        {
            get { return (SetterCollection)GetValue(SettersProperty); }
            set { SetValue(SettersProperty, value); }
        }

        /// <summary>
        /// Each container names a dependency property that is read from PopupContent, and a
        /// non-null value on it counts as a validation message. A null collection turns validation
        /// off.
        /// </summary>
        public static readonly DependencyProperty ValidatorsProperty = DependencyProperty.Register(
            "Validators",
            typeof(Collection<ExDependencyContainer>),
            typeof(ExPopupPanel), new PropertyMetadata(null));
        public Collection<ExDependencyContainer> Validators
        {
            get { return (Collection<ExDependencyContainer>)GetValue(ValidatorsProperty); }
            set { SetValue(ValidatorsProperty, value); }
        }

        /// <summary>
        /// When true, opening the popup calls Setters.TargetToSource, but only after validation
        /// passes.
        /// </summary>
        public static readonly DependencyProperty GetTargetValueProperty = DependencyProperty.Register(
           "GetTargetValue",
           typeof(bool),
           typeof(ExPopupPanel), new PropertyMetadata(false));
        public bool GetTargetValue
        {
            get { return (bool)GetValue(GetTargetValueProperty); }
            set { SetValue(GetTargetValueProperty, value); }
        }

        /// <summary>
        /// Copied to the popup only once, in LoadInit, because there is no change callback.
        /// OnExTabCenterMode overrides it with Center.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register(
            "Placement",
            typeof(System.Windows.Controls.Primitives.PlacementMode),
            typeof(ExPopupPanel), new PropertyMetadata(System.Windows.Controls.Primitives.PlacementMode.Bottom));
        public System.Windows.Controls.Primitives.PlacementMode Placement
        {
            get { return (System.Windows.Controls.Primitives.PlacementMode)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        public static readonly DependencyProperty OnExTabCenterModeProperty = DependencyProperty.Register(
         "OnExTabCenterMode",
         typeof(bool),
         typeof(ExPopupPanel), new PropertyMetadata(false));
        public bool OnExTabCenterMode
        {
            get { return (bool)GetValue(OnExTabCenterModeProperty); }
            set { SetValue(OnExTabCenterModeProperty, value); }
        }

        public static readonly DependencyProperty ViewModeProperty =
     DependencyProperty.Register("ViewMode", typeof(bool), typeof(ExPopupPanel), new PropertyMetadata(false));

        public bool ViewMode
        {
            get { return (bool)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }
        #endregion

        #region DependencyProperty
        public static readonly DependencyProperty CreateModeProperty =
         DependencyProperty.Register("CreateMode", typeof(bool), typeof(ExPopupPanel), new PropertyMetadata(false));
        public bool CreateMode
        {
            get { return (bool)GetValue(CreateModeProperty); }
            set { SetValue(CreateModeProperty, value); }
        }
        #endregion


        static ExPopupPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExPopupPanel), new FrameworkPropertyMetadata(typeof(ExPopupPanel)));
        }

        public ExPopupPanel()
        {
            Setters = new WpfFormEngine.FormControllers.FormFunction.SetterCollection();
            LANBEREL.Utility.WPF.ResourceManagerDesigner.SetTheme(this);
        }

        private static void PopupContentChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ExPopupPanel).SetContent(e.NewValue);
        }

        /// <summary>
        /// A null result (no validators) or true lets target values load. False unchecks the toggle
        /// again.
        /// </summary>
        private void ButtonCheked()
        {
            bool? validate = ValidateContent();
            if (validate == null || validate == true)
            {
                LoadTardetValue();
            }
            else
            {
                PART_Button.IsChecked = false;
            }
         
        }

        /// <summary>
        /// Returns null when there are no validators. Otherwise it checks every container without
        /// stopping at the first, shows a message box for each non-null value, and returns false if
        /// any was found. PopupContent must be set whenever Validators is set. Example: with two
        /// validators where one value is non-null, one message is shown and the result is false.
        /// </summary>
        private bool? ValidateContent()
        {
            if (Validators == null)
                return null;
            bool result = true;
            foreach (ExDependencyContainer item in Validators)
            {
                object value = PopupContent.GetValue(item.Property);
                if (value != null)
                {
                    ShowMessage(value);
                    result = false;
                }
            }
            return result;
        }

        private void ShowMessage(object value)
        {
            MessageBox.Show(value.ToString());
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_Button = GetTemplateChild("PART_Button") as System.Windows.Controls.Primitives.ToggleButton;
            PART_Content = GetTemplateChild("PART_Content") as ContentControl;
            PART_Header = GetTemplateChild("PART_Header") as TextBlock;
            PART_Popup = GetTemplateChild("PART_Popup") as PopupNonTopmost;

            PART_Enter = GetTemplateChild("PART_Enter") as Button;
            PART_Cancel = GetTemplateChild("PART_Cancel") as Button;

            // Runs on each template application, so the handlers are attached to the parts of the
            // current template.
            LoadInit();
        }

        /// <summary>
        /// Expects the template to provide every part it uses: the toggle, the popup, the content
        /// host, the header and both buttons.
        /// </summary>
        private void LoadInit()
        {
            PART_Button.Checked += new RoutedEventHandler(PART_Button_Checked);
            PART_Enter.Click += new RoutedEventHandler(Enter_Click);
            PART_Cancel.Click += new RoutedEventHandler(Cancel_Click);

            if (PopupHeight != 0)
            {
                PART_Popup.Height = PopupHeight;
            }

            if (PopupWidth != 0)
            {
                PART_Popup.Width = PopupWidth;
            }
            PART_Popup.Placement = Placement;

            if (OnExTabCenterMode)
            {
                SetOnExTabCenterMode();
            }

            // Content is placed only when PopupContent is set and the host is still empty. Because
            // PopupContentChange copies PopupContent into Content, the two are normally equal
            // here, and a non-null Content wins.
            if (PopupContent != null && PART_Content.Content == null)
            {
                if (Content != null)
                {
                    PART_Content.Content = Content;
                }
                else
                {
                    PART_Content.Content = PopupContent;
                }
            }

            // A null or empty Header leaves whatever header text the template already shows.
            if (!string.IsNullOrEmpty(Header))
            {
                PART_Header.Text = Header;
            }

            bool inDesignMode = DesignerProperties.GetIsInDesignMode(this);


            // The setters get their parent only at runtime. In the designer they stay unattached.
            if (!inDesignMode)
            {
                Setters.SetParent(this);
            }
            if (inDesignMode && StayOpenInDesignMode)
            {
                PART_Popup.StaysOpen = true;
                PART_Popup.IsOpen = true;
            }
        }

        /// <summary>
        /// Does nothing in the designer. Otherwise it needs an ExTabControl ancestor and sizes the
        /// popup from that control's current ActualWidth and ActualHeight, offset by 87 and 70.
        /// Example: for an 800 by 600 tab control the popup becomes 529 wide and 460 high, centred
        /// on it.
        /// </summary>
        private void SetOnExTabCenterMode()
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                ExTabControl exTabControl = FormFunctionHelper.GetParent<ExTabControl>(this);
                PART_Popup.HorizontalOffset = 87;
                PART_Popup.VerticalOffset = 70;
                PART_Popup.Height = exTabControl.ActualHeight - 140;
                PART_Popup.Width = exTabControl.ActualWidth - 271;
                PART_Popup.PlacementTarget = exTabControl;
                PART_Popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Center;

            }
        }

        private void LoadTardetValue()
        {
            if (GetTargetValue)
            {
                Setters.TargetToSource();
            }
        }

        private void Set()
        {
            Setters.SourceToTarget();
        }

        private void SetContent(object newValue)
        {
            Content = newValue;
        }


        #region Events
        /// <summary>
        /// In tab-centre mode the popup is pinned open and its geometry is recomputed on every
        /// opening, so it follows the tab control's current size. Validation then runs.
        /// </summary>
        private void PART_Button_Checked(object sender, RoutedEventArgs e)
        {
            if (OnExTabCenterMode)
            {
                PART_Popup.StaysOpen = true;
            }
            if (OnExTabCenterMode)
            {
                SetOnExTabCenterMode();
            }
            ButtonCheked();
        }

        /// <summary>
        /// Copies popup values to the targets before unchecking the toggle. In tab-centre mode it
        /// first releases the StaysOpen pin set on opening.
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            if (OnExTabCenterMode)
            {
                PART_Popup.StaysOpen = false;
            }
            Set();
            PART_Button.IsChecked = false;
        }

        /// <summary>
        /// Discards the edit: it unchecks the toggle without running the setters.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnExTabCenterMode)
            {
                PART_Popup.StaysOpen = false;
            }
            PART_Button.IsChecked = false;
        }
        #endregion


    }
}
