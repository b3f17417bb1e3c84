/*
 * Keeps a free-form address entry form whose fields are separate bindable properties, and turns
 * them into one address only when AcceptCommand runs. AddressBoxViewModel uses it for every
 * country except key 643. Loading Data fills the fields without raising any event. Accepting trims
 * the text fields, builds a new AddressData, raises SelectedAddressEvent with old and new values,
 * and then notifies Data. The event reaches listeners such as AddressBoxViewModel through a nested
 * weak event manager, so subscribers are not kept alive by this model. Most field setters
 * re-evaluate AcceptCommand.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Repository.UI
{
    /// <summary>
    /// Модель представления для ввода адреса регистрации иностранного гражданина.
    /// </summary>
    internal class ForeignAddressModel : PropertyChangedObject, ICountryAddressViewModel, ICommonAddressModel
    {
        #region Поля
        /// <summary>
        /// Kept as DelegateCommand rather than ICommand so setters can call RaiseCanExecuteChanged
        /// on it.
        /// </summary>
        private DelegateCommand _acceptCommand;
        private string _city;
        private string _country;
        /// <summary>
        /// Holds the last accepted or last assigned address. It is separate from the form fields,
        /// which may hold unaccepted edits.
        /// </summary>
        private IAddressData _data;
        private string _district;
        private string _flat;
        private string _house;
        private string _housing;
        private string _locality;
        private uint? _postIndex;
        private string _region;
        private string _street;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор, создающий экземпляр типа <see cref="ForeignAddressModel"/>.
        /// </summary>
        public ForeignAddressModel()
        {
            // Starts as an empty AddressData rather than null, so the first accept reports an
            // empty address, not null, as its old value.
            _data = new AddressData();

            _acceptCommand = new DelegateCommand(() =>
            {
                // Guard repeats the can-execute check so a direct Execute without an index does
                // nothing.
                if (PostIndex == null)
                {
                    return;
                }

                // Snapshot of the previous address for the change event; null stays null.
                var oldValue = _data.With(x => new AddressData(_data));
                // A whitespace-only field becomes an empty string here, not null, so the stored
                // address may carry empty strings where the user typed only spaces.
                var region = Region == null ? null : Region.Trim();
                var district = District == null ? null : District.Trim();
                var city = City == null ? null : City.Trim();
                var locality = Locality == null ? null : Locality.Trim();
                var street = Street == null ? null : Street.Trim();
                var house = House == null ? null : House.Trim();
                var country = Country == null ? null : Country.Trim();
                // Text fields are trimmed, while housing and flat are stored as typed. Region code
                // is always empty because free-form input has no registry code.
                _data = new AddressData
                            {
                                RegionCode = null,
                                Country = country,
                                Region = region,
                                District = district,
                                City = city,
                                Locality = locality,
                                Street = street,
                                House = house,
                                Housing = Housing,
                                Flat = Flat,
                                PostIndex = PostIndex.Value
                            };
                // Assigns _data without the Data setter, so form fields are not refilled from it.
                RaiseResultSelectionChagedEvent(oldValue, _data);
                // Raised after the selection event, so weak listeners such as AddressBoxViewModel
                // have already copied the new address before bindings on Data refresh.
                RaisePropertyChanged(() => Data);
            },
              () =>
              {
                  // Acceptable once a post index and at least one non-blank field among region,
                  // district, city and locality are present; street, house and flat are optional.
                  var region = Region == null ? null : Region.Trim();
                  var district = District == null ? null : District.Trim();
                  var city = City == null ? null : City.Trim();
                  var locality = Locality == null ? null : Locality.Trim();
                  return PostIndex != null && (!string.IsNullOrEmpty(region) || !string.IsNullOrEmpty(district) || !string.IsNullOrEmpty(city) || !string.IsNullOrEmpty(locality));
              });
        }
        #endregion

        #region Open/Close
        public event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;

        /// <summary>
        /// Данные об адресе.
        /// </summary>
        public IAddressData Data
        {
            // Returns the stored address, not the current form fields, so edits that have not been
            // accepted are not visible here.
            get { return _data; }
            set
            {
                // Only a new reference reloads the form; null empties every field.
                if (SetProperty(ref _data, value))
                {
                    if (_data == null)
                    {
                        ClearAddressFields();
                    }
                    else
                    {
                        // Filling does not raise SelectedAddressEvent, so when AddressBoxViewModel
                        // pushes an address in, nothing is echoed back to it until the user
                        // accepts.
                        FillAddressFields(_data);
                    }

                    // The individual field setters already refresh the command. This extra call
                    // also covers a load in which every field kept its previous value.
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Clears only the form. Data keeps the last accepted address, and no event is raised.
        /// </summary>
        public void Flush()
        {
            ClearAddressFields();
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Наименование государства.
        /// </summary>
        public string Country
        {
            get { return _country; }
            set
            {
                if (SetProperty(ref _country, value))
                {
                    // Country is not part of the can-execute check, but a change still asks the UI
                    // to re-query the command.
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Регион, республика, округ, и т.п.
        /// </summary>
        public string Region
        {
            get { return _region; }
            set
            {
                if (SetProperty(ref _region, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Район.
        /// </summary>
        public string District
        {
            get { return _district; }
            set
            {
                if (SetProperty(ref _district, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Город.
        /// </summary>
        public string City
        {
            get { return _city; }
            set
            {
                if (SetProperty(ref _city, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Название населенного пункта села, деревни.
        /// </summary>
        public string Locality
        {
            get { return _locality; }
            set
            {
                if (SetProperty(ref _locality, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Улица.
        /// </summary>
        public string Street
        {
            get { return _street; }
            set
            {
                // Street never affects whether the address can be accepted, so no can-execute
                // refresh is raised here.
                SetProperty(ref _street, value);
            }
        }

        /// <summary>
        /// Номер дома.
        /// </summary>
        public string House
        {
            get { return _house; }
            set
            {
                if (SetProperty(ref _house, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                    // Clearing the house also clears housing and flat, since they have no meaning
                    // without it.
                    if (string.IsNullOrEmpty(_house.With(x => x.Trim())))
                    {
                        // These assignments go through the setters, so the Flat setter raises its
                        // own can-execute refresh.
                        Housing = null;
                        Flat = null;
                    }
                }
            }
        }

        /// <summary>
        /// Номер корпуса.
        /// </summary>
        public string Housing
        {
            get { return _housing; }
            set
            {
                // Housing is optional for acceptance and raises no can-execute refresh.
                SetProperty(ref _housing, value);
            }
        }

        /// <summary>
        /// Номер квартиры.
        /// </summary>
        public string Flat
        {
            get { return _flat; }
            set
            {
                if (SetProperty(ref _flat, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Почтовый индекс.
        /// </summary>
        public uint? PostIndex
        {
            get { return _postIndex; }
            set
            {
                if (SetProperty(ref _postIndex, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region Команды
        /// <summary>
        /// Команда, утверждающая введённый адрес.
        /// </summary>
        public ICommand AcceptCommand
        {
            get { return _acceptCommand; }
        }
        #endregion

        #region IContryAddressViewModel implementation

        /// <summary>
        /// Each assignment goes through its setter, so every property raises its own change
        /// notification. _data is left as is, and no selection event fires.
        /// </summary>
        public void ClearAddressFields()
        {
            PostIndex = null;
            Country = null;
            Region = null;
            District = null;
            City = null;
            Locality = null;
            Street = null;
            // Setting House to null also nulls Housing and Flat through the House setter. The two
            // assignments that follow keep them null.
            House = null;
            Housing = null;
            Flat = null;
        }

        /// <summary>
        /// House is assigned before Housing and Flat. If the incoming house is empty and the House
        /// setter clears them, the next two lines still restore the loaded values.
        /// </summary>
        private void FillAddressFields(IAddressData data)
        {
            PostIndex = data.PostIndex;
            Country = data.Country;
            Region = data.Region;
            District = data.District;
            City = data.City;
            Locality = data.Locality;
            Street = data.Street;
            House = data.House;
            Housing = data.Housing;
            Flat = _data.Flat;
        }
        #endregion

        /// <summary>
        /// AddressBoxViewModel registers itself here when it creates this editor. It removes itself
        /// in ClearSubscribes before the editor is replaced.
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
        /// Only AcceptCommand calls this. With no weak listener attached, the manager has not
        /// hooked the event, the delegate is null, and nothing is sent.
        /// </summary>
        private void RaiseResultSelectionChagedEvent(IAddressData oldValue, IAddressData newValue)
        {
            if (SelectedAddressEvent != null)
            {
                SelectedAddressEvent(this, new SelectionChangedEventArgs<IAddressData>(oldValue, newValue));
            }
        }

        /// <summary>
        /// Weak event manager so listeners of this editor are not kept alive by it.
        /// </summary>
        private class AddressSelectionChangedEventManager : WeakEventManager
        {
            private AddressSelectionChangedEventManager()
            { }

            /// <summary>
            /// Receives the real event and passes it to DeliverEvent, which calls ReceiveWeakEvent
            /// on each listener still alive for that source.
            /// </summary>
            private void EventHandler(object sender, SelectionChangedEventArgs<IAddressData> e)
            {
                DeliverEvent(sender, e);
            }

            public static AddressSelectionChangedEventManager CurrentManager
            {
                get
                {
                    // This nested type is distinct from the same-named manager inside
                    // AddressBoxViewModel, so each gets its own entry in WeakEventManager's table.
                    Type type = typeof(AddressSelectionChangedEventManager);
                    var manager = (AddressSelectionChangedEventManager)GetCurrentManager(type);
                    if (manager != null)
                    {
                        return manager;
                    }

                    // Created on first use and stored so that later calls reuse the same instance.
                    manager = new AddressSelectionChangedEventManager();
                    SetCurrentManager(type, manager);

                    return manager;
                }
            }

            /// <summary>
            /// WeakEventManager calls this when a source gains its first listener. The real event
            /// is therefore hooked once per source, whatever the number of listeners.
            /// </summary>
            protected override void StartListening(object source)
            {
                var target = (ForeignAddressModel)source;
                target.SelectedAddressEvent += EventHandler;
            }

            /// <summary>
            /// Called when a source has no listeners left, unhooking the real event.
            /// </summary>
            protected override void StopListening(object source)
            {
                var target = (ForeignAddressModel)source;
                target.SelectedAddressEvent -= EventHandler;
            }

            /// <summary>
            /// Goes through CurrentManager, so the manager is created on the first subscription.
            /// </summary>
            public static void AddListener(ForeignAddressModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedAddListener(source, listener);
            }

            public static void RemoveListener(ForeignAddressModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedRemoveListener(source, listener);
            }
        }
    }
}
