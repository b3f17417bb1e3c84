using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using System.Windows.Controls.Primitives;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// The template must supply all these parts plus ToggleButtons named PrevYear, CurrentYear and
    /// NextYear; Init and Update use them without null checks.
    /// </summary>
    [TemplatePart(Name = ElementButton, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ElementText, Type = typeof(TextBox))]
    [TemplatePart(Name = ElementMoveLeftDate, Type = typeof(Button))]
    [TemplatePart(Name = ElementMonthHeader, Type = typeof(TextBlock))]
    [TemplatePart(Name = ElementMoveRightDate, Type = typeof(Button))]
    [TemplatePart(Name = ElementDaysPanel, Type = typeof(Grid))]
    [TemplatePart(Name = ElementButtonHost, Type = typeof(Grid))]
    public class WithYearDateTimePicker : Control
    {
        #region PART Nodes

        private const string ElementButton = "PART_Button";
        private const string ElementText = "PART_TextBox";
        private const string ElementMoveLeftDate = "PART_MoveLeftDate";
        private const string ElementMonthHeader = "PART_MonthHeader";
        private const string ElementMoveRightDate = "PART_MoveRightDate";
        private const string ElementDaysPanel = "PART_DaysPanel";
        private const string ElementButtonHost = "PART_ButtonHost";

        #endregion

        #region Attributes

        /// <summary>
        /// Month and year shown in the grid; its day is also highlighted when no parsed date exists
        /// and the shown month is the current one.
        /// </summary>
        private DateTime _selectedDate;
        /// <summary>
        /// Date parsed from the text box when the drop-down opened, or null when parsing failed;
        /// its day is shown checked.
        /// </summary>
        private DateTime? _insertDate;
        /// <summary>
        /// Month names and weekday headers always come from ru-RU, whatever the current culture.
        /// </summary>
        private CultureInfo _cultInfo;

        /// <summary>
        /// Управляет отображением календаря
        /// </summary>
        private ToggleButton PART_Button;

        /// <summary>
        /// Текстобокс для отображения выбранной даты отображения года
        /// </summary>
        private TextBox PART_TextBox;

        /// <summary>
        /// Переключатель на предыдущий месяц
        /// </summary>
        private Button PART_MoveLeftDate;

        /// <summary>
        /// Содержит выбранный месяц и год
        /// </summary>
        private TextBlock PART_MonthHeader;

        /// <summary>
        /// Переключатель на следующий месяц
        /// </summary>
        private Button PART_MoveRightDate;

        /// <summary>
        /// Содержит Label-ы с заголовками дней
        /// </summary>
        private Grid PART_DaysPanel;

        /// <summary>
        /// Содержит кнопки с календарными днями
        /// </summary>
        private Grid PART_ButtonHost;

        /// <summary>
        /// Предыдущий год
        /// </summary>
        private ToggleButton PrevYear;

        /// <summary>
        /// Текущий год
        /// </summary>
        private ToggleButton CurrentYear;

        /// <summary>
        /// Следующий год
        /// </summary>
        private ToggleButton NextYear;

        /// <summary>
        /// Gregorian calendar used for month arithmetic and days-in-month.
        /// </summary>
        private System.Globalization.Calendar _calendar;

        #endregion

        #region Dependency properties

        public static readonly DependencyProperty ViewModeProperty =
            DependencyProperty.Register("ViewMode", typeof(bool), typeof(WithYearDateTimePicker),
            new PropertyMetadata(false));

        public static readonly DependencyProperty DateValueProperty =
            DependencyProperty.Register("DateValue", typeof(DateTime?), typeof(WithYearDateTimePicker),
            new PropertyMetadata(null, OnDateValueChanged));

        /// <summary>
        /// Used to parse typed text and to format picked dates; external changes and focus loss
        /// format with ToShortDateString of the current culture instead.
        /// </summary>
        public static readonly DependencyProperty TimeFormatPatternProperty =
            DependencyProperty.Register("TimeFormatPattern", typeof(String), typeof(WithYearDateTimePicker),
            new PropertyMetadata("dd.MM.yyyy"));

        #endregion

        static WithYearDateTimePicker()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WithYearDateTimePicker),
                new FrameworkPropertyMetadata(typeof(WithYearDateTimePicker)));
        }

        public WithYearDateTimePicker()
        {
            ResourceManagerDesigner.SetTheme(this);
        }

        #region Properties

        public DateTime? DateValue
        {
            get { return (DateTime?)GetValue(DateValueProperty); }
            set { SetValue(DateValueProperty, value); }
        }

        public String TimeFormatPattern
        {
            get { return (String)GetValue(TimeFormatPatternProperty); }
            set { SetValue(TimeFormatPatternProperty, value); }
        }

        public bool ViewMode
        {
            get { return (bool)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Casts throw if a part has another type; a missing part is null and makes Init fail.
            PART_Button = (ToggleButton)GetTemplateChild(ElementButton);
            PART_TextBox = (TextBox)GetTemplateChild(ElementText);
            PART_MoveLeftDate = (Button)GetTemplateChild(ElementMoveLeftDate);
            PART_MonthHeader = (TextBlock)GetTemplateChild(ElementMonthHeader);
            PART_MoveRightDate = (Button)GetTemplateChild(ElementMoveRightDate);
            PART_DaysPanel = (Grid)GetTemplateChild(ElementDaysPanel);
            PART_ButtonHost = (Grid)GetTemplateChild(ElementButtonHost);
            PrevYear = (ToggleButton)GetTemplateChild("PrevYear");
            CurrentYear = (ToggleButton)GetTemplateChild("CurrentYear");
            NextYear = (ToggleButton)GetTemplateChild("NextYear");

            Init();
        }

        /// <summary>
        /// Заполнение компонентов
        /// </summary>
        private void Init()
        {
            _calendar = new GregorianCalendar();
            // Every Init starts the grid on today's month.
            _selectedDate = DateTime.Now;
            _cultInfo = CultureInfo.GetCultureInfo("ru-RU");

            // Update already fills the day buttons and year captions; GenerateDays adds the
            // weekday headers and fills the days again.
            Update();
            GenerateDays();
            UpdateYears();

            PART_Button.Checked += PART_Button_Checked;
            PART_MoveLeftDate.Click += ButtonLeft_Click;
            PART_MoveRightDate.Click += ButtonRight_Click;
            PrevYear.Checked += PrevYear_Checked;
            NextYear.Checked += NextYear_Checked;

            // Загрузка стартовыей даты
            if (DateValue.HasValue)
            {
                // Text is loaded before TextChanged is subscribed, so the start value is not
                // parsed back into DateValue.
                PART_TextBox.Text = DateValue.Value.ToString(TimeFormatPattern);
            }

            PART_TextBox.TextChanged += PART_TextBox_TextChanged;
            PART_TextBox.LostFocus += PART_TextBox_LostFocus;
        }

        /// <summary>
        /// Событие смены даты из вне
        /// </summary>
        private static void OnDateValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as WithYearDateTimePicker;
            // DateValue can change before the template is applied; the value is then only stored
            // and Init shows it later.
            if (control?.PART_TextBox == null)
                return;

            var newDate = e.NewValue as DateTime?;
            // Setting Text re-enters PART_TextBox_TextChanged, which may assign the parsed value
            // back to DateValue; an equal value raises no further change.
            control.PART_TextBox.Text = newDate.HasValue ? newDate.Value.ToShortDateString() : String.Empty;
        }

        /// <summary>
        /// Устанавливает значение предыдущего года
        /// </summary>
        private void PrevYear_Checked(object sender, RoutedEventArgs e)
        {
            OnYearButtonChecked(sender as ToggleButton, -1);
        }

        /// <summary>
        /// Устанавливает значение следующего года
        /// </summary>
        private void NextYear_Checked(object sender, RoutedEventArgs e)
        {
            OnYearButtonChecked(sender as ToggleButton, 1);
        }

        /// <summary>
        /// Введенные значения, изменение даты
        /// </summary>
        private void PART_TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Сброс даты
            if (PART_TextBox.Text.IsNullEmptyOrWhiteSpace())
            {
                // Empty or whitespace text clears the bound date.
                DateValue = null;
                return;
            }

            // Проверка даты и установка в свойство
            if (PART_TextBox.Text.Length == TimeFormatPattern.Length)
            {
                // Parsing waits until the text is as long as the pattern: with "dd.MM.yyyy"
                // nothing happens until 10 characters are typed, and invalid full-length text
                // leaves DateValue unchanged.
                DateTime dt = DateTime.MinValue;
                if (DateTime.TryParseExact(PART_TextBox.Text, TimeFormatPattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
                {
                    DateValue = dt;
                }
            }
        }

        /// <summary>
        /// Потеря фокуса компонентом, проверка даты и выставление в поле формата даты
        /// </summary>
        private void PART_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box discards partial or invalid text: it shows the last valid DateValue
            // or becomes empty.
            if (!DateValue.HasValue)
            {
                PART_TextBox.Text = String.Empty;
                return;
            }

            PART_TextBox.Text = DateValue.Value.ToShortDateString();
        }

        /// <summary>
        /// Вставка выбраного дня в поле TextBox
        /// </summary>
        private void PART_Button_Checked(object sender, RoutedEventArgs e)
        {
            // Runs when the drop-down opens: the exact pattern is tried first, then a general
            // parse in the current culture.
            try
            {
                DateTime dt = DateTime.MinValue;
                if (DateTime.TryParseExact(PART_TextBox.Text, TimeFormatPattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)
                    || DateTime.TryParse(PART_TextBox.Text, out dt))
                {
                    _insertDate = dt;
                    // A parsed date moves the grid to its month and rewrites the text in the
                    // pattern, which through TextChanged also sets DateValue.
                    _selectedDate = _insertDate.Value;
                    PART_TextBox.Text = _selectedDate.ToString(TimeFormatPattern);
                }
                else
                {
                    // Unparsable text leaves the grid on the month it already showed.
                    _insertDate = null;
                }
            }
            catch
            {
                _insertDate = null;
            }
            finally
            {
                // Runs on both success and failure so the grid reflects the new _insertDate.
                Update();
            }
        }

        /// <summary>
        /// Выделение компонента в меню
        /// </summary>
        private void RadionChecked(object sender, RoutedEventArgs e)
        {
            ExCalendarButton rb = (ExCalendarButton)sender;
            var dt = rb.CalendarDate;
            if (dt != null)
            {
                // Writing the text also triggers TextChanged; DateValue is then set directly as
                // well.
                this.PART_TextBox.Text = dt.Value.ToString(TimeFormatPattern);
                DateValue = dt;
            }
            else
            {
                PART_TextBox.Text = null;
            }
            // Unchecking the toggle button closes the drop-down after a pick.
            PART_Button.IsChecked = false;
        }

        /// <summary>
        /// Нажатие на кнопку назад(месяц)
        /// </summary>
        private void ButtonLeft_Click(object sender, RoutedEventArgs e)
        {
            // AddMonths clamps the day, so a 31st moved to a 30-day month becomes the 30th.
            _selectedDate = _calendar.AddMonths(_selectedDate, -1);
            Update();
        }

        /// <summary>
        /// Нажатие на кнопку вперед(месяц)
        /// </summary>
        private void ButtonRight_Click(object sender, RoutedEventArgs e)
        {
            _selectedDate = _calendar.AddMonths(_selectedDate, 1);
            Update();
        }

        /// <summary>
        /// Обработка нажатия на кнопку переключения годов
        /// </summary>
        private void OnYearButtonChecked(ToggleButton button, int count)
        {
            // AddYears turns 29 February into 28 February in a non-leap year.
            _selectedDate = _selectedDate.AddYears(count);
            if (button != null)
                button.IsChecked = false;
            Update();
        }

        /// <summary>
        /// Заполнение заголовков дней
        /// </summary>
        private void GenerateDays()
        {
            // Day 1 of year 1 is a Monday, so the seven headers run Monday to Sunday in columns 0
            // to 6, matching the day grid.
            var days = new DateTime(1, 1, 1);
            for (int i = 0; i < 7; i++)
            {
                Label label = new Label();
                label.HorizontalAlignment = HorizontalAlignment.Center;
                label.Content = days.ToString("ddd", _cultInfo);
                label.SetValue(Grid.ColumnProperty, i);
                PART_DaysPanel.Children.Add(label);
                days = _calendar.AddDays(days, 1);
            }
            FillDaysBySelectedDate();
        }

        /// <summary>
        /// Заполнение кнопок дней
        /// </summary>
        private void FillDaysBySelectedDate()
        {
            DisposeCalendarButtons();

            int? checkedDay = null;
            // With a parsed date, only its day in its own month is marked; otherwise
            // _selectedDate's day is marked, but only while the current month is shown.
            if (_insertDate != null)
            {
                if (_insertDate.Value.Year == _selectedDate.Year)
                    if (_insertDate.Value.Month == _selectedDate.Month)
                        checkedDay = _insertDate.Value.Day;
            }
            else
            {
                if (_selectedDate.Year == DateTime.Now.Year)
                    if (_selectedDate.Month == DateTime.Now.Month)
                        checkedDay = _selectedDate.Day;
            }

            DateTime startMonth = new DateTime(_selectedDate.Year, _selectedDate.Month, 1);
            int startDayWeek = Convert.ToInt16(startMonth.DayOfWeek);
            // DayOfWeek gives Sunday as 0; mapping it to 7 makes Monday 1 and Sunday 7 for a
            // Monday-first grid.
            if (startDayWeek == 0)
                startDayWeek = 7;
            int daysInMonth = _calendar.GetDaysInMonth(_selectedDate.Year, _selectedDate.Month);
            for (int i = 1; i <= daysInMonth; i++)
            {
                // Offset from the grid's first cell. For a month starting on Wednesday (3): day 1
                // gives 2, row 0 column 2; day 5 gives 6, row 0 column 6; day 6 gives 7, row 1
                // column 0. A 31-day month starting on Sunday reaches row 5, so six rows are
                // needed.
                int r = (i + startDayWeek - 2) / 7;
                int c = (i + startDayWeek - 2) % 7;

                ExCalendarButton btn = new ExCalendarButton();
                var d = checkedDay;
                if (d != null)
                {
                    if (i == d)
                    {
                        // Only a day that came from parsed text is checked; today's day is only
                        // highlighted.
                        if (_insertDate != null)
                        {
                            btn.IsChecked = true;
                        }
                        btn.IsHighlight = true;
                    }
                }
                else
                {
                    // With no day to mark, the 1st is highlighted.
                    if (i == 1)
                    {
                        btn.IsHighlight = true;
                    }
                }
                // Subscribed after IsChecked is set, so a pre-checked button does not fire
                // RadionChecked while the grid is built.
                btn.Checked += RadionChecked;
                btn.CalendarDate = startMonth.AddDays(i - 1);
                btn.Content = i;
                btn.SetValue(Grid.RowProperty, r);
                btn.SetValue(Grid.ColumnProperty, c);
                PART_ButtonHost.Children.Add(btn);
            }
        }

        /// <summary>
        /// Удаление кнопок дней
        /// </summary>
        private void DisposeCalendarButtons()
        {
                // ToList takes a snapshot, because removing from Children while enumerating it
                // would throw; other child types in the host stay.
                foreach (var btn in PART_ButtonHost.Children.OfType<ExCalendarButton>().ToList())
                {
                    btn.Checked -= RadionChecked;
                    PART_ButtonHost.Children.Remove(btn);
                }
        }

        /// <summary>
        /// Обновление видимых значений компонента
        /// </summary>
        private void Update()
        {
            // Header holds only the month name; the year appears on the CurrentYear button.
            PART_MonthHeader.Text = _cultInfo.DateTimeFormat.GetMonthName(_selectedDate.Month);
            FillDaysBySelectedDate();
            UpdateYears();
        }

        /// <summary>
        /// Обновление года
        /// </summary>
        protected void UpdateYears()
        {
            // Previous and next captions are the shown year minus and plus one.
            CurrentYear.Content = _selectedDate.Year;
            PrevYear.Content = _selectedDate.Year - 1;
            NextYear.Content = _selectedDate.Year + 1;
        }
    }
}
