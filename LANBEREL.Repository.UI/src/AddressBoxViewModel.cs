/*
 * Lets the user pick a country and then edit an address through a per-country editor view model,
 * keeping one combined address value and its one-line text. The country list either offers prefix
 * and fuzzy search over all dictionary records or is fixed to one country given at construction.
 * Choosing a country replaces the editor. The editor's selection events come back through the
 * weak-event callback into SetDataInternal, which stamps the chosen country onto a copy and raises
 * SelectedAddressEvent. Outside listeners subscribe through a nested weak event manager, so this
 * object does not keep them alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FiasProxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.DictionaryRepository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Repository.UI
{
    /// <summary>
    /// Acts both as a listener (to the country adapter and to the current editor) and as a
    /// weak-event source for its own address selection.
    /// </summary>
    internal class AddressBoxViewModel : PropertyChangedObject, IWeakEventListener, IAddressBoxViewModel
    {
        /// <summary>
        /// Fuzzy matching needs a Dice coefficient of at least 0.4 when lengths are equal, rising
        /// linearly toward 0.7 as the query and label lengths diverge.
        /// </summary>
        private const double MinAcceptableDiceCoefficient = 0.4;
        private const double MaxAcceptableDiceCoefficient = 0.7;
        /// <summary>
        /// Passed to every country adapter built here as its second constructor argument.
        /// </summary>
        private const int MaxResultCount = 20;

        public event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;

        /// <summary>
        /// The current per-country address editor; replaced whenever the selected country changes,
        /// and null when no country is selected.
        /// </summary>
        private ICountryAddressViewModel _countryAddresseBox;
        private IAddressData _data;
        private bool _isBusy;
        private bool _isFixedCountry;
        private string _text;

        private IFiasRepository _fiasRepository;
        private ILoggerFacade _logger;

        /// <summary>
        /// Only forwarded to RussianAddressViewModel; it stays false unless the country-code
        /// constructor sets it.
        /// </summary>
        bool _needLockOnUsingKladr;

        #region ctors
        /// <summary>
        /// Without a country code, the country list is open and searchable.
        /// </summary>
        public AddressBoxViewModel(IFiasRepository fiasRepository, ILoggerFacade logger)
        {
            Init(null, fiasRepository, logger);
        }

        /// <summary>
        /// Fixes the country to the dictionary record with this key, and the editor for it is
        /// created during construction.
        /// </summary>
        public AddressBoxViewModel(uint countryCode, IFiasRepository fiasRepository, ILoggerFacade logger, bool needLockOnUsingKladr = false)
        {
          _needLockOnUsingKladr = needLockOnUsingKladr;
          Init(countryCode, fiasRepository, logger);
        }

        private void Init(uint? countryCode, IFiasRepository fiasRepository, ILoggerFacade logger)
        {
            _fiasRepository = fiasRepository;
            _logger = logger;
            // Trims the query. An empty result never matches; otherwise the label must start with
            // it, ignoring case.
            Func<string, string, bool> defaultTextSearch = (query, label) =>
            {
                var text = query.With(x => x.Trim());
                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }

                return label.StartsWith(text, StringComparison.OrdinalIgnoreCase);
            };

            // Queries of one or two characters, and labels whose first letter differs from the
            // query's, never match fuzzily.
            Func<string, string, bool> fuzzyTextSearch = (query, label) =>
            {
                var text = query.With(x => x.Trim());
                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }

                if (text.Length <= 2 || !label[0].ToString().Equals(text[0].ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                // The shorter string is the receiver of DiceCoefficient. For a 4-character query
                // and an 8-character label, difference is 1 - 4/8 = 0.5 and the required
                // coefficient is 0.4 + 0.5 * 0.3 = 0.55; equal lengths need only 0.4.
                if (text.Length >= label.Length)
                {
                    var difference = 1 - (double)label.Length / text.Length;
                    var closeness = MinAcceptableDiceCoefficient + difference * (MaxAcceptableDiceCoefficient - MinAcceptableDiceCoefficient);
                    return label.DiceCoefficient(text, StringComparison.OrdinalIgnoreCase) >= closeness;
                }
                else
                {
                    var difference = 1 - (double)text.Length / label.Length;
                    var closeness = MinAcceptableDiceCoefficient + difference * (MaxAcceptableDiceCoefficient - MinAcceptableDiceCoefficient);
                    return text.DiceCoefficient(label, StringComparison.OrdinalIgnoreCase) >= closeness;
                }
            };

            var reader = new DictionaryReader();

            if (countryCode.HasValue)
            {
                // In fixed mode the list holds only the matching record; if several records share
                // the key, the one with the smallest label is taken.
                var selectedRecord = reader.GetRecords("OKCM")
                                           .Where(x => x.Key == countryCode.Value)
                                           .OrderBy(x => x.Label)
                                           .FirstOrDefault();

                if (selectedRecord != null)
                {
                    Countries = new CollectionTextFilterAdapter<DictionaryRecord, CountryAdapter>(new[] { selectedRecord }, MaxResultCount);
                    // Selecting the only result and then calling OnCountrySelectedResult directly
                    // builds the editor, because this branch registers no listener on Countries to
                    // receive selection changes.
                    Countries.SelectCommand.Execute(Countries.Results.First());
                    OnCountrySelectedResult(Countries.SelectedResult.AdaptedItem);

                    // Makes the Data setter force incoming country fields to this country instead
                    // of reselecting from the list.
                    IsFixedCountry = true;
                }
            }
            else
            {
                var countries = reader.GetRecords("OKCM").OrderBy(x => x.Label).ToList();
                var countriesAdapter = new CollectionTextFilterAdapter<DictionaryRecord, CountryAdapter>(countries, MaxResultCount);
                Countries = countriesAdapter;

                // Registered in this order under these labels: prefix matches first, then fuzzy
                // suggestions.
                Countries.RegisterFilter("Найдено:", (text, record) => defaultTextSearch(text, record.Label));
                Countries.RegisterFilter("Возможно вы искали:", (text, record) => fuzzyTextSearch(text, record.Label));

                // From here on, country selection changes arrive in ReceiveWeakEvent.
                countriesAdapter.AddListener(this);
            }

            // Drops the stored address, which raises the selection event if an address was held
            // and a country is selected. It then blanks the text and either rebuilds an empty
            // editor for the current country or removes the editor if no country is selected.
            ClearResultCommand = new DelegateCommand(() =>
            {
                SetDataInternal(null);
                Text = null;
                OnCountrySelectedResult(Countries.SelectedResult != null ? Countries.SelectedResult.AdaptedItem : null);
            });
        }
#endregion
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }

            private set { SetProperty(ref _isBusy, value); }
        }

        public bool IsFixedCountry
        {
            get { return _isFixedCountry; }

            private set { SetProperty(ref _isFixedCountry, value); }
        }

        public IAddressData Data
        {
            get { return _data; }
            set
            {
                // Acts only when the reference changes. The value is stored as given, unlike
                // SetDataInternal, which stores a copy, and this setter itself raises no
                // SelectedAddressEvent.
                if (SetProperty(ref _data, value))
                {
                    if (IsFixedCountry && CountryAddressBox != null)
                    {
                        // With a fixed country, the editor gets a copy whose country code and name
                        // are forced to the fixed country, whatever the incoming value holds.
                        var data = _data.With(x =>
                        {
                            var tempValue = new AddressData(x);
                            if (Countries.SelectedResult != null)
                            {
                                tempValue.CountryCode = Countries.SelectedResult.Code;
                                tempValue.Country = Countries.SelectedResult.Name;
                            }
                            return tempValue;
                        });
                        CountryAddressBox.Data = data;
                    }
                    else
                    {
                        // The query is reset before Results is searched, so leftover filter text
                        // does not hide the address's country.
                        Countries.QueryText = string.Empty;
                        if (value != null)
                        {
                            // Code is tried before name. For example, a value with an unknown code
                            // but a differently cased country name still matches by name.
                            var selectedCountry = Countries.Results.FirstOrDefault(x => x.Code == value.CountryCode) ??
                                                  Countries.Results.FirstOrDefault(x => x.Name.Equals(value.Country, StringComparison.OrdinalIgnoreCase));
                            if (selectedCountry != null)
                            {
                                Countries.SelectCommand.Execute(selectedCountry);
                            }
                        }
                        if (CountryAddressBox != null)
                        {
                            CountryAddressBox.Data = value;
                        }
                    }

                    // Rebuilt from the stored value even when that value is null, which sets Text
                    // to null.
                    Text = AddressSpelling();
                }
            }
        }

        /// <summary>
        /// Builds one line from the non-empty parts in fixed order (index, region, district, city,
        /// locality, planning structure, street, house, housing, flat) and joins them with ", ".
        /// </summary>
        private string AddressSpelling()
        {
            if (_data == null)
            {
                return null;
            }

            List<string> addressParts = new List<string>();

            if (_data.PostIndex.HasValue)
            {
                // Zero-padded to six digits; for example, 1234 becomes "001234".
                addressParts.Add(_data.PostIndex.Value.ToString("D6"));
            }

            if (_data.Region.IsNotNullEmpty())
            {
                addressParts.Add(_data.Region);
            }
            else if (_data.RegionCode.HasValue)
            {
                // Used only when the region name is empty, padded to two digits; for example, 7
                // gives "регион 07".
                addressParts.Add(string.Format("регион {0:D2}", _data.RegionCode.Value));
            }

            if (_data.District.IsNotNullEmpty())
            {
                addressParts.Add(_data.District);
            }

            if (_data.City.IsNotNullEmpty())
            {
                addressParts.Add(_data.City);
            }

            if (_data.Locality.IsNotNullEmpty())
            {
                addressParts.Add(_data.Locality);
            }

            if (_data.PlanningStructure.IsNotNullEmpty())
            {
                addressParts.Add(_data.PlanningStructure);
            }

            if (_data.Street.IsNotNullEmpty())
            {
                addressParts.Add(_data.Street);
            }

            if (_data.House.IsNotNullEmpty())
            {
                // A value containing a space is added unchanged, and a single word gets a prefix:
                // "12" becomes "д. 12", while "12 стр 1" stays as it is.
                if (_data.House.Split(' ').Length > 1)
                {
                    addressParts.Add(_data.House);
                }
                else
                {
                    addressParts.Add(string.Format("д. {0}", _data.House));
                }
            }

            if (_data.Housing.IsNotNullEmpty())
            {
                // Same rule as the house, with the "к." prefix.
                if (_data.Housing.Split(' ').Length > 1)
                {
                    addressParts.Add(_data.Housing);
                }
                else
                {
                    addressParts.Add(string.Format("к. {0}", _data.Housing));
                }
            }

            if (!string.IsNullOrEmpty(_data.Flat))
            {
                addressParts.Add(string.Format("кв. {0}", _data.Flat));
            }

            return string.Join(", ", addressParts.ToArray());
        }

        /// <summary>
        /// Dispatches by sender: a country change rebuilds the editor, and an editor change becomes
        /// the stored address and its text. Returning false for any other sender tells the weak
        /// event manager that the event was not handled.
        /// </summary>
        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (sender == Countries)
            {
                var cse = (SelectionChangedEventArgs<DictionaryRecord>)e;
                OnCountrySelectedResult(cse.NewValue);
                return true;
            }
            else if (sender == CountryAddressBox)
            {
                var cse = (SelectionChangedEventArgs<IAddressData>)e;
                SetDataInternal(cse.NewValue);
                Text = AddressSpelling();
                return true;
            }

            return false;
        }

        public ICollectionTextFilterAdapter<DictionaryRecord, CountryAdapter> Countries { get; private set; }

        public ICountryAddressViewModel CountryAddressBox
        {
            get
            {
                return _countryAddresseBox;
            }
            private set
            {
                SetProperty(ref _countryAddresseBox, value);
            }
        }

        public ICommand ClearResultCommand { get; private set; }

        /// <summary>
        /// A null country removes the editor entirely. Key 643 gets the repository-backed Russian
        /// editor, and every other key gets the foreign one.
        /// </summary>
        private void OnCountrySelectedResult(DictionaryRecord selectedCountry)
        {
            if (selectedCountry == null)
            {
                ClearAddresseBox();
                CountryAddressBox = null;
            }
            else if (selectedCountry.Key == 643) // Россия код
            {
                SetupRussianAddressBox();
            }
            else
            {
                SetupDefaultAddressBox();
            }
        }

        /// <summary>
        /// The old editor is emptied and unsubscribed before the new one replaces it, so it can no
        /// longer push selections into this object.
        /// </summary>
        private void SetupDefaultAddressBox()
        {
            ClearAddresseBox();
            ClearSubscribes();
            var viewModel = new ForeignAddressModel();
            CountryAddressBox = viewModel;
            viewModel.AddListener(this);
        }

        /// <summary>
        /// Same order as the default setup; the repository, logger and lock flag given at
        /// construction are passed on.
        /// </summary>
        private void SetupRussianAddressBox()
        {
            ClearAddresseBox();
            ClearSubscribes();
            var viewModel = new RussianAddressViewModel(_fiasRepository, _logger, _needLockOnUsingKladr);
            CountryAddressBox = viewModel;
            viewModel.AddListener(this);
        }

        /// <summary>
        /// Each type test runs separately, so an editor of none of these three types is left
        /// untouched.
        /// </summary>
        public void ClearAddresseBox()
        {
            var fiasAddressBoxViewModel = CountryAddressBox as RussianAddressViewModel;
            if (fiasAddressBoxViewModel != null)
            {
                fiasAddressBoxViewModel.Flush();
            }

            var commomAddressBoxViewModel = CountryAddressBox as CommonRussianAddressModel;
            if (commomAddressBoxViewModel != null)
            {
                commomAddressBoxViewModel.ClearAddressFields();
            }

            var foreignAddressBoxViewModel = CountryAddressBox as ForeignAddressModel;
            if (foreignAddressBoxViewModel != null)
            {
                foreignAddressBoxViewModel.ClearAddressFields();
            }
        }

        private void ClearSubscribes()
        {
            var fiasAddressModelBox = CountryAddressBox as RussianAddressViewModel;
            if (fiasAddressModelBox != null)
            {
                fiasAddressModelBox.RemoveListener(this);
            }

            var commonAddressModelBox = CountryAddressBox as CommonRussianAddressModel;
            if (commonAddressModelBox != null)
            {
                commonAddressModelBox.RemoveListener(this);
            }

            var commonForeignModelBox = CountryAddressBox as ForeignAddressModel;
            if (commonForeignModelBox != null)
            {
                commonForeignModelBox.RemoveListener(this);
            }
        }

        /// <summary>
        /// Does nothing when the same reference is passed or no country is selected, so without a
        /// country no event is raised. Otherwise both values are copied, the new copy gets the
        /// selected country's code and name, and the field is set directly, bypassing the Data
        /// setter's change notification and editor push.
        /// </summary>
        private void SetDataInternal(IAddressData data)
        {
            if (_data == data || Countries.SelectedResult == null)
            {
                return;
            }

            var oldValue = _data.With(x => new AddressData(x));
            var newValue = data.With(value => new AddressData(value) 
                                              { 
                                                  CountryCode = Countries.SelectedResult.Code, 
                                                  Country = Countries.SelectedResult.Name 
                                              });
            _data = newValue;

            // A null address also empties the current editor's fields.
            if (newValue == null)
            {
                ClearAddresseBox();
            }

            RaiseResultSelectionChagedEvent(oldValue, newValue);
        }

        /// <summary>
        /// The nested manager holds listeners weakly, so subscribing does not keep them alive.
        /// </summary>
        public void AddListener(IWeakEventListener listener)
        {
            AddressSelectionChangedEventManager.AddListener(this, listener);
        }

        public void RemoveListener(IWeakEventListener listener)
        {
            AddressSelectionChangedEventManager.RemoveListener(this, listener);
        }

        private void RaiseResultSelectionChagedEvent(IAddressData oldValue, IAddressData newValue)
        {
            if (SelectedAddressEvent != null)
            {
                SelectedAddressEvent(this, new SelectionChangedEventArgs<IAddressData>(oldValue, newValue));
            }
        }

        /// <summary>
        /// WPF weak event pattern: one shared manager for this type hooks SelectedAddressEvent on a
        /// source when it gets a listener, and unhooks it when listening stops.
        /// </summary>
        private class AddressSelectionChangedEventManager : WeakEventManager
        {
            private AddressSelectionChangedEventManager()
            { }

            private void EventHandler(object sender, SelectionChangedEventArgs<IAddressData> e)
            {
                DeliverEvent(sender, e);
            }

            public static AddressSelectionChangedEventManager CurrentManager
            {
                get
                {
                    Type type = typeof(AddressSelectionChangedEventManager);
                    // Created lazily on first use and registered, so later calls reuse the same
                    // instance.
                    var manager = (AddressSelectionChangedEventManager)GetCurrentManager(type);
                    if (manager != null)
                    {
                        return manager;
                    }

                    manager = new AddressSelectionChangedEventManager();
                    SetCurrentManager(type, manager);

                    return manager;
                }
            }

            protected override void StartListening(object source)
            {
                var target = (AddressBoxViewModel)source;
                target.SelectedAddressEvent += EventHandler;
            }

            protected override void StopListening(object source)
            {
                var target = (AddressBoxViewModel)source;
                target.SelectedAddressEvent -= EventHandler;
            }

            public static void AddListener(AddressBoxViewModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedAddListener(source, listener);
            }

            public static void RemoveListener(AddressBoxViewModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedRemoveListener(source, listener);
            }
        }
    }
}
