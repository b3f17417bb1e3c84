/*
 * Drop-down date picker. A text box holds the date in the current culture's short format. When the
 * toggle is checked, that text is parsed into insertDate and selectedDate, and a month grid of
 * ExCalendarButton radio buttons is rebuilt under Monday-first weekday labels. The arrow buttons
 * shift selectedDate by a month and rebuild the grid. Picking a day writes DateValue, whose change
 * callback rewrites the text, and then unchecks the toggle. Template parts are fetched in
 * OnApplyTemplate and wired in Init, which must run before any handler because every handler uses
 * those parts and _cultInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Globalization;
using LANBEREL.Utility.WPF;
using LANBEREL.WPF.CustomControls;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// The template must supply these parts and PART_ClearButton, since Init subscribes to their
    /// events and fills them without null checks.
    /// </summary>
    [TemplatePart(Name = ElementButton, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ElementText, Type = typeof(TextBox))]
    [TemplatePart(Name = ElementMoveLeftDate, Type = typeof(Button))]
    [TemplatePart(Name = ElementMonthHeader, Type = typeof(TextBlock))]
    [TemplatePart(Name = ElementMoveRightDate, Type = typeof(Button))]
    [TemplatePart(Name = ElementDaysPanel, Type = typeof(Grid))]
    [TemplatePart(Name = ElementButtonHost, Type = typeof(Grid))]
    public class DateTimePicker : Control
    {
        #region "Template elements"

          /// <summary>
          /// These names serve both the TemplatePart attributes and GetTemplateChild, so renaming
          /// one changes what the template's element must be called.
          /// </summary>
          private const string ElementButton = "PART_Button";
          private const string ElementText = "PART_TextBox";
          private const string ElementMoveLeftDate = "PART_MoveLeftDate";
          private const string ElementMonthHeader = "PART_MonthHeader";
          private const string ElementMoveRightDate = "PART_MoveRightDate";
          private const string ElementDaysPanel = "PART_DaysPanel";
          private const string ElementButtonHost = "PART_ButtonHost";


          /// <summary>
          /// Month shown in the grid. Its day also picks the highlighted button when no date has
          /// been parsed and the month is the current one. It is set to now in Init, moved by the
          /// arrow buttons, and replaced by a successfully parsed date.
          /// </summary>
          private DateTime selectedDate;
          /// <summary>
          /// Date last parsed from the text box when the toggle was checked, or null after a failed
          /// parse. When it is set, its day in the shown month is drawn both checked and
          /// highlighted.
          /// </summary>
          private DateTime? insertDate;

        #endregion

        #region "Objects"

            /// <summary>
            /// Assigned in Init before Update and GenerateDays first read it.
            /// </summary>
            private CultureInfo _cultInfo;
            private ToggleButton PART_Button;
            private TextBox PART_TextBox;
            private Button PART_MoveLeftDate;
            private TextBlock PART_MonthHeader;
            private Button PART_MoveRightDate;
            private Button PART_ClearButton;
            private Grid PART_DaysPanel;
            private Grid PART_ButtonHost;

        #endregion

        #region "Dependency Properties"

            public static readonly DependencyProperty xsdEqualProperty;
            public static readonly DependencyProperty ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(Boolean), typeof( DateTimePicker ), new PropertyMetadata(false) );
            public static readonly DependencyProperty FunctionProperty;
            /// <summary>
            /// The change callback keeps the text box in step with the value. Before the template
            /// is applied the callback does nothing, and Init copies the value instead.
            /// </summary>
            public static readonly DependencyProperty DateValueProperty = DependencyProperty.Register("DateValue", typeof(DateTime?), typeof(DateTimePicker), new PropertyMetadata(OnDateValueChanged));
            public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(DateTimePicker), new PropertyMetadata() );
         
            /// <summary>
            /// Makes a style keyed by DateTimePicker the control's default style.
            /// </summary>
            static DateTimePicker()
            {
                //override DefaultStyleKeyProperty
                  DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimePicker), new FrameworkPropertyMetadata(typeof(DateTimePicker)));
            }

            public DateTimePicker()
            {
                ResourceManagerDesigner.SetTheme(this);
            }

            
            /// <summary>
            /// Gets or sets the default text.
            /// </summary>
            /// <value>The default text.</value>
            public string DefaultText
            {
                get
                {
                    return (string)GetValue(DefaultTextProperty);
                }
                set
                {
                    SetValue(DefaultTextProperty, value);
                }
            }

            /// <summary>
            /// Gets or sets the date value.
            /// </summary>
            /// <value>The date value.</value>
            public DateTime? DateValue
            {
                get
                {
                    return (DateTime?)GetValue(DateValueProperty);
                }
                set
                {
                    SetValue(DateValueProperty, value);
                }
            }

            // Changed date -> Change text on input control
            private static void OnDateValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                var picker = d as DateTimePicker;

                // The template part is null until OnApplyTemplate runs; Init writes the text from
                // DateValue later.
                if (picker.PART_TextBox == null)
                {
                    return;
                }

                // A null new value empties the text box.
                var val = e.NewValue as DateTime?;
                // Text is written in the current thread culture's short date format, which is also
                // the format used for parsing on open.
                picker.PART_TextBox.Text = val.HasValue ? val.Value.ToShortDateString() : string.Empty;
            }

        #endregion


        #region "Apply Template & InitTemplateElements"

            /// <summary>
            /// When overridden in a derived class, is invoked whenever application code or
            /// internal processes (such as a rebuilding layout pass) call
            /// System.Windows.Controls.Control.ApplyTemplate().
            /// In simplest terms, this means the method is called just before a UI element
            /// displays in an application. For more information, see Remarks.
            /// </summary>
            public override void OnApplyTemplate()
            {
                base.OnApplyTemplate();

                //get objects from template
                PART_Button = (ToggleButton)GetTemplateChild(ElementButton);
                // A part of the wrong type makes its cast throw. A missing part yields null and
                // fails later when Init dereferences it.
                PART_TextBox = (TextBox)GetTemplateChild(ElementText);
                PART_ClearButton = (Button)GetTemplateChild("PART_ClearButton");
                PART_MoveLeftDate = (Button)GetTemplateChild(ElementMoveLeftDate);
                PART_MonthHeader = (TextBlock)GetTemplateChild(ElementMonthHeader);
                PART_MoveRightDate = (Button)GetTemplateChild(ElementMoveRightDate);
                PART_DaysPanel = (Grid)GetTemplateChild(ElementDaysPanel);
                PART_ButtonHost = (Grid)GetTemplateChild(ElementButtonHost);

                //init
                Init();
            }

            /// <summary>
            /// Order matters: _cultInfo must exist before Update builds the header. Update fills
            /// the day buttons, then GenerateDays adds weekday labels and fills the buttons again.
            /// </summary>
            private void Init()
            {
                // The grid starts on the current month with today's day highlighted, because
                // insertDate is still null here.
                selectedDate = DateTime.Now;
                // Weekday names and month header always use this fixed culture, whatever
                // the UI culture is.
                _cultInfo = CultureInfo.GetCultureInfo("ru-RU");
                Update();
                GenerateDays();

                PART_Button.Checked += PART_Button_Checked;
                PART_ClearButton.Click += PART_ClearButton_Click;

                PART_MoveLeftDate.Click += ButtonLeft_Click;
                PART_MoveRightDate.Click += ButtonRight_Click;

                // This covers a DateValue set before the template existed, when the change
                // callback skipped writing the text.
                if (DateValue.HasValue)
                {
                    PART_TextBox.Text = DateValue.Value.ToShortDateString();
                }
            }

        #endregion

        #region "Handlers"


            /// <summary>
            /// Runs each time the toggle becomes checked. On a successful parse, the shown month
            /// jumps to the parsed date and the text is rewritten in short date form, normalising
            /// whatever was typed.
            /// </summary>
            private void PART_Button_Checked(object sender, RoutedEventArgs e)
            {
                try
                {
                    //not empty -> correct*
                    if (!string.IsNullOrEmpty(PART_TextBox.Text))
                    {
                        var res = DateTimeHelper.GetDateTimeFromString(PART_TextBox.Text, CultureInfo.CurrentCulture.DateTimeFormat);
                        this.insertDate = res;
                        this.selectedDate = this.insertDate.Value;
                        PART_TextBox.Text = this.selectedDate.ToShortDateString();
                    }
                }
                catch
                {
                    // Any exception from parsing ends here: insertDate is dropped, but
                    // selectedDate stays on the month already shown.
                    this.insertDate = null;
                }
                finally
                {
                    // The grid is rebuilt in every case, so the checked and highlighted day
                    // reflect the new insertDate.
                    Update();
                }
            }

            /// <summary>
            /// Shared handler for every day button; Checked fires only when a button changes to
            /// checked. Its DateValue assignment updates the text through the change callback.
            /// </summary>
            private void RadionChecked(object sender, RoutedEventArgs e)
            {
                var btn = (ExCalendarButton)sender;
                var date = btn.CalendarDate;

                this.DateValue = date;
                PART_Button.IsChecked = false;
            }

            private void ButtonLeft_Click(object sender, RoutedEventArgs e)
            {
                this.selectedDate = this.selectedDate.AddMonthsUnsafe(-1); //"previous month"
                // Redraws the header and buttons; the checked day appears only when the new month
                // is insertDate's month.
                Update();
            }

            private void ButtonRight_Click(object sender, RoutedEventArgs e)
            {
                this.selectedDate = this.selectedDate.AddMonthsUnsafe(1); //"next month"
                // Same redraw as for the left arrow, one month later.
                Update();
            }

            /// <summary>
            /// Shows DefaultText and clears DateValue; insertDate is left as it was.
            /// </summary>
            private void PART_ClearButton_Click(object sender, RoutedEventArgs e)
            {
                PART_TextBox.Text = DefaultText;
                DateValue = null;
            }

        #endregion

        #region "Fillings"

            /// <summary>
            /// DateTime(1,1,1) is a Monday, so the seven labels run Monday to Sunday in columns 0
            /// to 6, matching the Monday-first layout of the day buttons.
            /// </summary>
            private void GenerateDays()
            {
                var mond= new DateTime(1, 1, 1);
                for (int i = 0; i < 7; i++)
                {
                    var label = new Label();
                    label.HorizontalAlignment = HorizontalAlignment.Center;
                    label.Content = mond.GetShortDayName(_cultInfo);
                    label.SetValue(Grid.ColumnProperty, i);
                    PART_DaysPanel.Children.Add(label);

                    mond = mond.AddDaysUnsafe(1);
                }
                FillDaysBySelectedDate();
            }

            /// <summary>
            /// Rebuilds the month grid from scratch. The marked day is insertDate's day when
            /// insertDate falls in the shown month. If no date was parsed and the shown month is
            /// the current one, it is selectedDate's day instead. Otherwise there is no marked day
            /// and day 1 is highlighted.
            /// </summary>
            private void FillDaysBySelectedDate()
            {
                this.DisposeCalendarButtons();

                int? dateDay = null;
                if (this.insertDate.HasValue)
                {
                    if (this.insertDate.Value.CompareYearMonth(selectedDate) == 0)
                    {
                        dateDay = this.insertDate.Value.Day;
                    }
                }
                else if (selectedDate.CompareYearMonth(DateTime.Now) == 0)
                {
                    dateDay = selectedDate.Day;
                }

                // The code treats the DropDays result as the first of the month. Its weekday is
                // remapped so that Monday is 1 and Sunday is 7.
                var date = selectedDate.DropDays();
                int firstdw = Convert.ToInt16(date.DayOfWeek);
                if (firstdw == 0)
                {
                    firstdw = 7;
                }

                var totalDays = selectedDate.GetDaysInMonth();
                for (int i = 1; i <= totalDays; i++)
                {
                    // Cell index i + firstdw - 2 counts from Monday of the first row. For a month
                    // starting on Wednesday (firstdw 3), day 1 lands at row 0, column 2 and day 6
                    // at row 1, column 0. A Sunday start puts day 1 in column 6.
                    int row = (i + firstdw - 2) / 7;
                    int column = (i + firstdw - 2) % 7;

                    var btn = new ExCalendarButton();

                    // day to be marked
                    if (dateDay != null)
                    {
                        if (i == dateDay.Value)
                        {
                            // A marked day is checked only when it came from parsed text; today's
                            // day is just highlighted.
                            if (this.insertDate != null)
                            {
                                // This is set before the Checked handler is attached below, so
                                // pre-checking does not raise RadionChecked or change DateValue.
                                btn.IsChecked = true;
                            }
                            btn.IsHighlight = true;
                        }
                    }
                    else
                    {
                        // first day
                        if (i == 1)
                        {
                            btn.IsHighlight = true;
                        }
                    }

                    // add event on button checked
                    btn.Checked += RadionChecked;
                    
                    // Button i holds the first of the month plus i-1 days, so the 5th button holds
                    // the first plus 4.
                    btn.CalendarDate = date.AddDays(i - 1);
                    btn.Content = i;
                    btn.SetValue(Grid.RowProperty, row);
                    btn.SetValue(Grid.ColumnProperty, column);
                    // All day buttons share PART_ButtonHost, so as radio buttons in one parent
                    // they uncheck each other.
                    PART_ButtonHost.Children.Add(btn);
                }
            }

            /// <summary>
            /// Removes only ExCalendarButton children and leaves any other elements in
            /// PART_ButtonHost. The list copy lets the removals happen without altering the
            /// collection being enumerated. Unhooking RadionChecked drops the picker's handler from
            /// each discarded button.
            /// </summary>
            private void DisposeCalendarButtons()
            {
                var dayButtons = new List<ExCalendarButton>(PART_ButtonHost.Children.OfType<ExCalendarButton>());
                dayButtons.ForEach(btn =>
                {
                    btn.Checked -= RadionChecked;
                    PART_ButtonHost.Children.Remove(btn);
                });
            }

            /// <summary>
            /// Called whenever selectedDate or insertDate may have changed. It rewrites the header
            /// with the fixed culture's year-month pattern, then rebuilds the buttons.
            /// </summary>
            private void Update()
            {
                //set actual date
                this.PART_MonthHeader.Text = this.selectedDate.ToYearMonthPatternString(_cultInfo.DateTimeFormat);

                this.FillDaysBySelectedDate();
            }
        #endregion

    }
}
