/*
 * A user control that shows itself while IsBusy is true and collapses otherwise, with BusyMessage
 * as a string property beside it. The IsBusy setter passes the write to the control's dispatcher,
 * and the property-changed callback drives Visibility. The constructor runs the same visibility
 * logic once, so the control starts collapsed with the default false.
 */
namespace LANBEREL.PresentationLibrary.UIFreezeIndicators
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using LANBEREL.PresentationLibrary.Core;

    public partial class BusyIndicator : UserControl
    {
        public BusyIndicator()
        {
            InitializeComponent();

            // The callback only fires on a change, so without this call the initial false would
            // leave the control at its default Visible.
            this.OnIsBusyChanged();
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            // Dispatcher.Invoke blocks the calling thread until the UI thread applies the value;
            // called from the UI thread, it runs the delegate directly.
            set {
                // 解决非ui主线程设置IsBusy属性会导致已有的UI数据丢失。
                this.Dispatcher.Invoke(() =>
                    {
                        SetValue(IsBusyProperty, value);
                    });
                }
        }


        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator),
                new PropertyMetadata(false, OnIsBusyChanged));

        /// <summary>
        /// Static callback registered in the metadata; it forwards to the instance method on the
        /// control whose value changed.
        /// </summary>
        private static void OnIsBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as BusyIndicator).OnIsBusyChanged();
        }

        private void OnIsBusyChanged()
        {
            if (IsBusy)
            {
                Visibility = Visibility.Visible;
            }
            else
            {
                Visibility = Visibility.Collapsed;
            }
            
        }

        public string BusyMessage
        {
            get { return (string)GetValue(BusyMessageProperty); }
            set { SetValue(BusyMessageProperty, value); }
        }

        // Using a DependencyProperty as the backing store for BusyMessage.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BusyMessageProperty =
            DependencyProperty.Register("BusyMessage", typeof(string), typeof(BusyIndicator), new PropertyMetadata(string.Empty));

    }

}
