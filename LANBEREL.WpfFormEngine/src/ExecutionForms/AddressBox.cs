/*
 * Hosts an address picker control whose view model comes from IAddressBoxViewModelFactory through
 * ServiceProvider. The constructor builds a default model. Setting CountryCode replaces it with
 * one built for that country and the current LockONCheckBox value, or with a default one when the
 * code is cleared. The model reports selection changes as weak events, which are re-raised as
 * SelectedAddressEvent with the same old and new values. In design mode no model is created.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class AddressBox : Control, IWeakEventListener
    {
        /// <summary>
        /// Not data-bindable, and its change callback does nothing. The value only reaches a model
        /// when CountryCode is set.
        /// </summary>
        public static readonly DependencyProperty LockONCheckBoxProperty =
            DependencyProperty.Register("LockONCheckBox", typeof(bool), typeof(AddressBox), 
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.NotDataBindable, lockONCheckBoxChanged));

        private static void lockONCheckBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Outside callers can only read Model. Only this class and its subclasses can replace it,
        /// through the key.
        /// </summary>
        private static readonly DependencyPropertyKey ModelPropertyKey =
      DependencyProperty.RegisterReadOnly("Model", typeof(IAddressBoxViewModel), typeof(AddressBox),
      new PropertyMetadata(null));
        
        public static readonly DependencyProperty ModelProperty = ModelPropertyKey.DependencyProperty;

        public IAddressBoxViewModel Model
        {
            get { return (IAddressBoxViewModel)GetValue(ModelProperty); }
            protected set { SetValue(ModelPropertyKey, value); }
        }

        public static readonly DependencyProperty CountryCodeProperty =
            DependencyProperty.Register("CountryCode", typeof(uint?), typeof(AddressBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.NotDataBindable, CountryCodeChangedCallback));

        private static void CountryCodeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
                return;

            AddressBox op = d as AddressBox;

            if (op == null)
                return;

            uint? cc = (uint?)e.NewValue;

            // A null code builds the same default model as the constructor, so clearing
            // CountryCode resets the picker.
            if (cc.HasValue)
            {
                IHostContentFactory hostFactory = ServiceProvider.Get<IHostContentFactory>();
                IRegionManager regionManager = ServiceProvider.Get<IRegionManager>();
                IEventAggregator evntAggregator = ServiceProvider.Get<IEventAggregator>();

                // The model receives this control and LockONCheckBox as it stands now. Setting the
                // flag after CountryCode does not rebuild the model, so the flag must be set
                // first.
                op.Model = ServiceProvider.Get<IAddressBoxViewModelFactory>().
                CreateAddressBox(cc.Value, op, op.LockONCheckBox);
            }
            else
            {
                op.Model = ServiceProvider.Get<IAddressBoxViewModelFactory>().
                    CreateAddressBox(op);
            }
        }

        public uint? CountryCode
        {
            get { return (uint?)GetValue(CountryCodeProperty); }
            set { SetValue(CountryCodeProperty, value); }
        }

        public event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;

        public bool LockONCheckBox
        {
            get { return (bool)GetValue(LockONCheckBoxProperty); }
            set { SetValue(LockONCheckBoxProperty, value); }
        }

        static AddressBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AddressBox), new FrameworkPropertyMetadata(typeof(AddressBox)));
        }

        public AddressBox()
        {
            // The theme is applied before the design-mode check, so it also applies in the
            // designer.
            ResourceManagerDesigner.SetTheme(this);

            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            Model = ServiceProvider.Get<IAddressBoxViewModelFactory>().CreateAddressBox(this);
        }

        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only events from the current model are handled. After CountryCode replaces the
            // model, events from the old one return false, which tells the weak event manager they
            // were not handled.
            if (sender == Model)
            {
                // The cast assumes the model always sends SelectionChangedEventArgs of
                // IAddressData.
                SelectionChangedEventArgs<IAddressData> args =
                    (SelectionChangedEventArgs<IAddressData>)e;

                this.RaiseResultSelectionChagedEvent(args.OldValue, args.NewValue);

                return true;
            }

            return false;
        }

        #endregion

        private void RaiseResultSelectionChagedEvent(IAddressData oldValue, IAddressData newValue)
        {
            // With no subscribers, the selection change is dropped.
            if (this.SelectedAddressEvent != null)
                this.SelectedAddressEvent(this, new SelectionChangedEventArgs<IAddressData>(oldValue, newValue));
        }  
    }  
}
