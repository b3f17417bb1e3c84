/*
 * Selector over IPeriodItem entries that keeps the FromDate/ToDate pair in step with the selection
 * in both directions. Setting either date selects the first item whose two dates equal the pair,
 * or clears the selection when none match. Releasing the left mouse button unchecks the template's
 * toggle and copies the selected item's dates back, or nulls both. The _freeze flag stops each
 * direction from re-triggering the other while it writes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Temp;
using System.Windows.Input;

namespace LANBEREL.PresentationLibrary
{
    public class PeriodPicker : Selector
    {
        #region Static Fields and Constants

        public static readonly DependencyProperty FromDateProperty = DependencyProperty.Register("FromDate", typeof(DateTime?), typeof(PeriodPicker),
        new PropertyMetadata(null, OnPeriodChanged));
        public static readonly DependencyProperty ToDateProperty = DependencyProperty.Register("ToDate", typeof(DateTime?), typeof(PeriodPicker),
        new PropertyMetadata(null, OnPeriodChanged));

        #endregion

        static PeriodPicker()
        {
              //override DefaultStyleKeyProperty
              DefaultStyleKeyProperty.OverrideMetadata(typeof(PeriodPicker), new FrameworkPropertyMetadata(typeof(PeriodPicker)));
        }
        

        #region Methods
        /// <summary>
        /// Only PART_Button is fetched, and OnMouseLeftButtonUp dereferences it, so the template
        /// has to provide it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            PART_Button = GetTemplateChild("PART_Button") as ToggleButton;
        }
        #endregion

        #region Properties
        public DateTime? FromDate
        {
            get { return (DateTime?)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        public DateTime? ToDate
        {
            get { return (DateTime?)GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }

        #endregion

        #region "Value dependency"


            private static void OnPeriodChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                (d as PeriodPicker).ApplyDate();
            }

            /// <summary>
            /// When both dates are set one after another, this runs twice. The first run matches
            /// against the old value of the other date; the second settles the selection on the
            /// full pair. Lifted == on DateTime? treats two nulls as equal, so an item with null
            /// dates matches an empty pair.
            /// </summary>
            private void ApplyDate()
            {
                if (_freeze)
                {
                    return;
                }

                using (var enter = new EnterLeaveSection(
                        () => { _freeze = true; },
                        () => { _freeze = false; }
                        ))
                {
                    // Items may recompute their dates on each read, so matching uses today's
                    // values.
                    SelectedItem = Items.OfType<IPeriodItem>().FirstOrDefault(e => e.FromDate == this.FromDate && e.ToDate == this.ToDate);
                }
            }
        #endregion 

        #region Private Fields

        private ToggleButton PART_Button;
        /// <summary>
        /// True while one direction is writing to the other; ApplyDate and OnMouseLeftButtonUp
        /// return at once while it is set.
        /// </summary>
        private bool _freeze;

        #endregion

        #region Event Handling

        /// <summary>
        /// Any left-button release on the control unchecks the toggle first, even when the handler
        /// then exits because of _freeze.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            PART_Button.IsChecked = false;

            if (_freeze)
            {
                return;
            }

            // The freeze keeps the two setters below from triggering ApplyDate, which would
            // otherwise reselect after FromDate changes but before ToDate does.
            using (var enter = new EnterLeaveSection(
                    () => { _freeze = true; },
                    () => { _freeze = false; }
                    ))
            {
                var item = SelectedItem as IPeriodItem;
                if (item.IsNotNull())
                {
                    FromDate = item.FromDate;
                    ToDate = item.ToDate;
                }
                else
                {
                    FromDate = null;
                    ToDate = null;
                }
            }
        }

    
        #endregion // Event Handling
    }
}
