/*
 * Radio button standing for one calendar day, holding its date in CalendarDate and exposing
 * IsHighlight and IsToday flags for styling. IsToday is recomputed by SetDate whenever
 * CalendarDate changes and once more on the first Loaded event. SetDate compares the date with
 * DateTime.Now through DateCompare.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.WPF.CustomControls;

namespace LANBEREL.PresentationLibrary
{
    public class ExCalendarButton : RadioButton
    {
        #region Dependency Properties
        /// <summary>
        /// Set from outside (DateTimePicker marks its chosen day); this class never changes it.
        /// </summary>
        public static readonly DependencyProperty IsHighlightProperty = DependencyProperty.Register("IsHighlight", typeof(bool), typeof(ExCalendarButton),
     new PropertyMetadata(false));

        public bool IsHighlight
        {
            get { return (bool)GetValue(IsHighlightProperty); }
            set { SetValue(IsHighlightProperty, value); }
        }

        public static readonly DependencyProperty IsTodayProperty = DependencyProperty.Register("IsToday", typeof(bool), typeof(ExCalendarButton), 
        new PropertyMetadata(false));

        public bool IsToday
        {
            get { return (bool)GetValue(IsTodayProperty); }
            set { SetValue(IsTodayProperty, value); }
        }

        /// <summary>
        /// Every change of CalendarDate, including back to null, reruns SetDate.
        /// </summary>
        public static readonly DependencyProperty CalendarDateProperty = DependencyProperty.Register("CalendarDate", typeof(DateTime?), typeof(ExCalendarButton), 
            new PropertyMetadata(null, (d, e) => (d as ExCalendarButton).SetDate()));

        public DateTime? CalendarDate
        {
            get { return (DateTime?)GetValue(CalendarDateProperty); }
            set { SetValue(CalendarDateProperty, value); }
        }
        #endregion

        static ExCalendarButton()
        {
            // The button takes the style keyed by RadioButton rather than one keyed by its own
            // type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExCalendarButton), new FrameworkPropertyMetadata(typeof(RadioButton)));
        }

        public ExCalendarButton()
        {
            Loaded += ExCalendarButton_Loaded;
        }
        

        /// <summary>
        /// The handler detaches itself, so this check runs only at the first load.
        /// </summary>
        private void ExCalendarButton_Loaded(object sender, RoutedEventArgs e)
        {
            InitDependency();
            this.Loaded -= ExCalendarButton_Loaded;
        }
        
        private void InitDependency()
        {
            SetDate();
        }

        private void SetDate()
        {
            //actual date check
            if (CalendarDate != null)
            {
                if (DateTime.Now.DateCompare(CalendarDate.Value))
                {
                    IsToday = true;
                    return;
                }
            }
            IsToday = false;
        }

    }
}
