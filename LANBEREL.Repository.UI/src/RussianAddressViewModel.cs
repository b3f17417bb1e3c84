/*
 * Russian address editor that wraps one of two inner address boxes: a FiasAddressBox when Kladr is
 * in use, otherwise a CommonRussianAddressModel. It registers itself as a weak listener on the
 * current inner box; when that box reports a selection, the new address is stored without being
 * written back and is re-raised on SelectedAddressEvent with a snapshot of the old value. Outside
 * listeners subscribe through a private WeakEventManager that holds them weakly. Switching
 * UseKladr detaches and flushes the old box before building the new one. Setting Data from outside
 * pushes the address down into the current inner box.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Repository.UI
{
    internal class RussianAddressViewModel : PropertyChangedObject, IWeakEventListener, ICountryAddressViewModel
    {
        private ICountryAddressViewModel _addressBox;
        private IAddressData _data;
        private bool _useKladr;
        private string _kladrError;
        private bool _lockOnUsingKladr;

        /// <summary>
        /// Passed into each FiasAddressBox built when Kladr is enabled.
        /// </summary>
        private readonly FiasProxy.IFiasRepository _fiasRepository;
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// needLockOnUsingKladr sets both UseKladr and LockOnUsingKladr; the fields are assigned
        /// directly, so no change notification fires before the first box is built.
        /// </summary>
        public RussianAddressViewModel(FiasProxy.IFiasRepository fiasRepository, ILoggerFacade logger, bool needLockOnUsingKladr)
        {
            _fiasRepository = fiasRepository;
            _logger = logger;
            DialogRequest = new CanCloseUserDialogRequestt();
            _useKladr = needLockOnUsingKladr;
            _lockOnUsingKladr = needLockOnUsingKladr;

            if (_useKladr)
            {
                SetupRussianAddressBox();
            }
            else
            {
                SetupDefaultAddressBox();
            }
        }

        public bool LockOnUsingKladr
        {
            get { return _lockOnUsingKladr; }
            set { SetProperty(ref _lockOnUsingKladr, value); }
        }

        public bool UseKladr
        {
            get { return _useKladr; }
            // The inner box is rebuilt only when the value really changes; setting the same value
            // keeps the current box and its state.
            set
            {
                if (SetProperty(ref _useKladr, value))
                {
                    if (_useKladr)
                    {
                        SetupRussianAddressBox();
                    }
                    else
                    {
                        SetupDefaultAddressBox();
                    }
                }
            }
        }

        public string KladrError
        {
            get { return _kladrError; }
            private set { SetProperty(ref _kladrError, value); }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Only events from the current inner box are handled; the cast assumes such events carry
        /// SelectionChangedEventArgs of IAddressData.
        /// </summary>
        bool System.Windows.IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (sender == AddressBox)
            {
                var args = (SelectionChangedEventArgs<IAddressData>)e;
                SetDataInternal(args.NewValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the Data setter, this does not push the value back into the inner box, because
        /// the box is where it came from.
        /// </summary>
        private void SetDataInternal(IAddressData data)
        {
            // The old value is copied into a new AddressData before _data is replaced, so
            // listeners get a snapshot of the previous address.
            var oldData = _data.With(x => new AddressData(x));

            // Only a different instance counts as a change; if the box reports the instance
            // already held, nothing is raised.
            if (_data != data)
            {
                _data = data;
                RaisePropertyChanged(() => Data);
                RaiseResultSelectionChagedEvent(oldData, _data);
            }
        }

        /// <summary>
        /// Detaching first stops the replaced box's later selections from reaching this listener,
        /// and Flush resets the box it leaves behind.
        /// </summary>
        private void ClearAddresseBox()
        {
            if (AddressBox != null)
            {
                AddressBox.RemoveListener(this);
                AddressBox.Flush();
            }
        }

        private void SetupDefaultAddressBox()
        {
            ClearAddresseBox();

            var addressBox = new CommonRussianAddressModel();
            AddressBox = addressBox;
            addressBox.AddListener(this);
        }

        /// <summary>
        /// The callback passed to the box writes any Kladr error into KladrError, so the view can
        /// show it.
        /// </summary>
        private void SetupRussianAddressBox()
        {
            ClearAddresseBox();

            var addressBox =
                    new FiasAddressBox(_fiasRepository, _logger, (error) => { KladrError = error; });
            AddressBox = addressBox;
            AddressBox.AddListener(this);
        }

        /// <summary>
        /// Отдельное событие для того, чтобы исключить реакцию на него страниц при вызове SetDataInternal.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;

        private void RaiseResultSelectionChagedEvent(IAddressData oldValue, IAddressData newValue)
        {
            // Copying the delegate to a local keeps the invocation list stable if a handler
            // unsubscribes on another thread during the raise.
            var handler = SelectedAddressEvent;
            handler.Do(x => x(this, new SelectionChangedEventArgs<IAddressData>(oldValue, newValue)));
        }

        public ICountryAddressViewModel AddressBox
        {
            get { return _addressBox; }
            private set { SetProperty(ref _addressBox, value); }
        }

        public IAddressData Data
        {
            get
            {
                return _data;
            }
            set
            {
                // Setting Data from outside updates the inner box only when SetProperty reports a
                // change and a box exists; if the box reports the same instance back,
                // SetDataInternal raises nothing.
                if (SetProperty(ref _data, value) && AddressBox != null)
                {
                    AddressBox.Data = _data;
                }
            }
        }

        /// <summary>
        /// Resets only the inner box; _data keeps its current value until the box reports a new
        /// selection.
        /// </summary>
        public void Flush()
        {
            if (AddressBox != null)
            {
                AddressBox.Flush();
            }
        }

        /// <summary>
        /// The listener is held weakly through AddressSelectionChangedEventManager, so subscribing
        /// does not keep the listener alive.
        /// </summary>
        public void AddListener(IWeakEventListener listener)
        {
            AddressSelectionChangedEventManager.AddListener(this, listener);
        }

        public void RemoveListener(IWeakEventListener listener)
        {
            AddressSelectionChangedEventManager.RemoveListener(this, listener);
        }

        /// <summary>
        /// WeakEventManager for SelectedAddressEvent: it holds one strong handler on each source
        /// and forwards events to weakly held listeners through DeliverEvent.
        /// </summary>
        private class AddressSelectionChangedEventManager : WeakEventManager
        {
            private AddressSelectionChangedEventManager()
            {
            }

            private void EventHandler(object sender, SelectionChangedEventArgs<IAddressData> e)
            {
                DeliverEvent(sender, e);
            }

            /// <summary>
            /// Get the event manager for the current thread.
            /// </summary>
            public static AddressSelectionChangedEventManager CurrentManager
            {
                get
                {
                    Type managerType = typeof(AddressSelectionChangedEventManager);
                    var manager =
                            (AddressSelectionChangedEventManager)GetCurrentManager(managerType);

                    if (manager == null)
                    {
                        manager = new AddressSelectionChangedEventManager();
                        SetCurrentManager(managerType, manager);
                    }

                    return manager;
                }
            }

            /// <summary>
            /// Called by the WeakEventManager base when a source gets its first listener; the cast
            /// holds because sources enter only through the static AddListener below.
            /// </summary>
            protected override void StartListening(object source)
            {
                var addrModel = (RussianAddressViewModel)source;
                addrModel.SelectedAddressEvent += EventHandler;
            }

            /// <summary>
            /// Called by the WeakEventManager base when a source's last listener goes, removing the
            /// strong handler added in StartListening.
            /// </summary>
            protected override void StopListening(object source)
            {
                var addrModel = (RussianAddressViewModel)source;
                addrModel.SelectedAddressEvent -= EventHandler;
            }

            public static void AddListener(RussianAddressViewModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedAddListener(source, listener);
            }

            public static void RemoveListener(RussianAddressViewModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedRemoveListener(source, listener);
            }
        }
    }
}
