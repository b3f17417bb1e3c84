/*
 * Drives a cascading address picker over a FIAS repository: seven filterable lists from region
 * down to house, plus free-text housing, flat and postcode. A selection in any list arrives in
 * ReceiveWeakEvent, whose handler reloads the lists below that level through OnSelectAddressObject
 * on a worker-task chain. Clearing a selection repeats the reload of the nearest selected
 * ancestor. After each load the postcode is refilled from the most specific selected level. The
 * accept command builds an AddressData from the selections, stores it in Data and raises
 * SelectedAddressEvent, which other objects can receive weakly through AddListener.
 */
using System;
using System.ComponentModel;
using System.Linq;
using LANBEREL.Utility.Extensions.Exceptions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using FiasProxy;
using FiasProxy.Entities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Repository.UI
{
    /// <summary>
    /// Receives selection changes from its own seven lists as a weak-event listener, and is itself
    /// a weak-event source for SelectedAddressEvent.
    /// </summary>
    internal class FiasAddressBox : PropertyChangedObject, ICountryAddressViewModel, IWeakEventListener
    {
        private readonly IFiasRepository _fiasRepository;
        private readonly ILoggerFacade _logger;
        private readonly DelegateCommand _acceptCommand;
        /// <summary>
        /// Receives the user-facing text when a repository call fails; the exception itself goes to
        /// _logger.
        /// </summary>
        private readonly Action<string> _setErrorAction;

        /// <summary>
        /// Last accepted address; written by the Data setter or directly by the accept command.
        /// </summary>
        private IAddressData _data;
        private string _housing;
        private string _flat;
        private string _postIndex;
        private bool _isBusy;
        /// <summary>
        /// Number of loads queued or running; changed only through Interlocked because the
        /// decrement runs on worker threads.
        /// </summary>
        private int _pendingLoads;
        /// <summary>
        /// Tail of the load chain. It starts as an empty task so the first OnSelectAddressObject
        /// has something to continue from, and each call replaces it with its own continuation.
        /// </summary>
        private Task _loadTask = Task.Factory.StartNew(() => { });

        #region Интерфейс


        public ICommand AcceptCommand
        {
            get { return _acceptCommand; }
        }

        /// <summary>
        /// One filterable list per level, from region down through district, city, locality,
        /// planning structure and street to house. Clear replaces all seven with new instances, and
        /// their selection changes come back through ReceiveWeakEvent.
        /// </summary>
        public ICollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter> Regions { get; private set; }
        public ICollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter> Districts { get; private set; }
        public ICollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter> Cities { get; private set; }
        public ICollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter> Localities { get; private set; }
        public ICollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter> Streets { get; private set; }
        public ICollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter> PlanningStructure { get; private set; }
        /// <summary>
        /// Uses its own element and adapter types, so its selection events carry a House rather
        /// than an AddressObject.
        /// </summary>
        public ICollectionTextFilterAdapter<House, FiasHouseAdapter> Houses { get; private set; }


        /// <summary>
        /// Free text; unlike Flat and PostIndex, its setter does not re-evaluate the accept
        /// command.
        /// </summary>
        public string Housing
        {
            get { return _housing; }
            set { SetProperty(ref _housing, value, "Housing"); }
        }

        public string Flat
        {
            get { return _flat; }
            set
            {
                if (SetProperty(ref _flat, value, "Flat"))
                    _acceptCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A change re-evaluates the command because CanExecute checks IsPostIndexValid.
        /// SetPostIndex also writes here after every load.
        /// </summary>
        public string PostIndex
        {
            get { return _postIndex; }
            set
            {
                if (SetProperty(ref _postIndex, value, "PostIndex"))
                    _acceptCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Driven by _pendingLoads in OnSelectAddressObject rather than set from outside.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            private set { SetProperty(ref _isBusy, value, "IsBusy"); }
        }

        #endregion
        #region ICountryAddressViewModel

        /// <summary>
        /// Setting Data from outside only stores and announces it; no list selection changes with
        /// it.
        /// </summary>
        public IAddressData Data
        {
            get { return _data; }
            set
            {
                if (SetProperty(ref _data, value, "Data"))
                    _acceptCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Raised only by the accept command, carrying the previous and new address.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;
        #endregion

        #region CTOR

        public FiasAddressBox(IFiasRepository fiasRepository, ILoggerFacade logger, Action<string> setErrorAction)
        {
            _fiasRepository = fiasRepository;
            _setErrorAction = setErrorAction;
            _logger = logger;
            // The command can run only while a region is selected and the postcode is empty or a
            // valid number, so Regions.SelectedResult is non-null when the body runs.
            _acceptCommand = new DelegateCommand(() =>
            {
                // A new AddressData built from the current Data, taken before Data is replaced so
                // the event can carry the old value.
                var previousAddress = Data.With(x => new AddressData(Data));

                // Each text level is Name plus a space and TypeName when TypeName is non-empty,
                // e.g. "Садовая" with "ул" gives "Садовая ул". An unselected level becomes an
                // empty string, since null concatenated with string.Empty is "". RegionCode must
                // be digits that fit a uint, or Parse throws. KladrCode and FiasIdentifier take
                // the first non-null value from the most specific level upward, with
                // FiasIdentifier checking the house first. So with only region and city selected,
                // both come from the city.
                var newAddress = new AddressData
                                     {
                                         RegionCode = uint.Parse(Regions.SelectedResult.AdaptedItem.RegionCode),
                                         Region = Regions.SelectedResult?.AdaptedItem?.Name + (!string.IsNullOrEmpty(Regions.SelectedResult?.AdaptedItem?.TypeName) ? " " + Regions.SelectedResult?.AdaptedItem?.TypeName : string.Empty),
                                         District = Districts.SelectedResult?.AdaptedItem?.Name + (!string.IsNullOrEmpty(Districts.SelectedResult?.AdaptedItem?.TypeName) ? " " + Districts.SelectedResult?.AdaptedItem?.TypeName : string.Empty),
                                         City = Cities.SelectedResult?.AdaptedItem?.Name + (!string.IsNullOrEmpty(Cities.SelectedResult?.AdaptedItem?.TypeName) ? " " + Cities.SelectedResult?.AdaptedItem?.TypeName : string.Empty),
                                         Locality = Localities.SelectedResult?.AdaptedItem?.Name + (!string.IsNullOrEmpty(Localities.SelectedResult?.AdaptedItem?.TypeName) ? " " + Localities.SelectedResult?.AdaptedItem?.TypeName : string.Empty),
                                         PlanningStructure = PlanningStructure.SelectedResult?.AdaptedItem?.Name + (!string.IsNullOrEmpty(PlanningStructure.SelectedResult?.AdaptedItem?.TypeName) ? " " + PlanningStructure.SelectedResult?.AdaptedItem?.TypeName : string.Empty),
                                         Street = Streets.SelectedResult?.AdaptedItem?.Name + (!string.IsNullOrEmpty(Streets.SelectedResult?.AdaptedItem?.TypeName) ? " " + Streets.SelectedResult?.AdaptedItem?.TypeName : string.Empty),
                                         House = Houses.SelectedResult?.AdaptedItem?.Number,
                                         Housing = Housing,
                                         Flat = Flat,
                                         PostIndex = PostIndex.IsNullEmptyOrWhiteSpace() ? (uint?) null : uint.Parse(PostIndex),
                                         KladrCode = Streets.SelectedResult?.AdaptedItem?.KladrCode ?? 
                                                        PlanningStructure.SelectedResult?.AdaptedItem?.KladrCode ?? 
                                                        Localities.SelectedResult?.AdaptedItem?.KladrCode ?? 
                                                        Cities.SelectedResult?.AdaptedItem?.KladrCode ?? 
                                                        Districts.SelectedResult?.AdaptedItem?.KladrCode ?? 
                                                        Regions.SelectedResult?.AdaptedItem?.KladrCode,
                                         FiasIdentifier = Houses.SelectedResult?.AdaptedItem?.FiasIdentifier ??
                                                        Streets.SelectedResult?.AdaptedItem?.Identifier ?? 
                                                        PlanningStructure.SelectedResult?.AdaptedItem?.Identifier ??
                                                        Localities.SelectedResult?.AdaptedItem?.Identifier ?? 
                                                        Cities.SelectedResult?.AdaptedItem?.Identifier ?? 
                                                        Districts.SelectedResult?.AdaptedItem?.Identifier ??
                                                        Regions.SelectedResult?.AdaptedItem?.Identifier
                                     };

                // Writes the field and raises the change directly instead of using the Data
                // setter, so the setter's command re-evaluation is not run here.
                _data = newAddress;
                RaisePropertyChanged(() => Data);
                // Raised after Data is updated, so handlers reading Data see the new address.
                if (SelectedAddressEvent != null)
                    SelectedAddressEvent(this, new SelectionChangedEventArgs<IAddressData>(previousAddress, newAddress));
            },
            () => Regions.SelectedResult != null && IsPostIndexValid());

            // Clear must run before the region load below, since it creates the Regions list that
            // the load assigns. The command is built first because Clear sets Flat and PostIndex,
            // whose setters can call it.
            Clear();

            // Regions are loaded once here on the worker chain; Flush later keeps this list
            // instead of reloading it.
            OnSelectAddressObject(() => Regions.Source = _fiasRepository.GetRegions());
        }


        #endregion

        /// <summary>
        /// Empties the form on new adapters that keep the regions already loaded, and tells the
        /// bindings of the new adapters.
        /// </summary>
        public void Flush()
        {
            // Taken before Clear replaces the Regions adapter, so the loaded regions carry over
            // without another repository call.
            var regions = Regions.Source;
            Clear();
            Regions.Source = regions;
            // Clear assigns the lists through private auto-property setters that raise nothing, so
            // each replacement is announced here.
            RaisePropertyChanged(() => Regions);
            RaisePropertyChanged(() => Districts);
            RaisePropertyChanged(() => Cities);
            RaisePropertyChanged(() => Localities);
            RaisePropertyChanged(() => Streets);
            RaisePropertyChanged(() => PlanningStructure);
            RaisePropertyChanged(() => Houses);
        }

        /// <summary>
        /// An empty or whitespace postcode counts as valid and becomes null on accept. Otherwise it
        /// must parse as a uint, so "101000" passes while "12a" or "-1" disables the command.
        /// </summary>
        private bool IsPostIndexValid()
        {
            uint value;
            return PostIndex.IsNullEmptyOrWhiteSpace() || uint.TryParse(PostIndex, out value);
        }

        /// <summary>
        /// Routes a selection change to the handler for its level by comparing sender with each
        /// current list by reference. Each cast assumes the list raises SelectionChangedEventArgs
        /// of its own element type, House for Houses. An event from a list already replaced by
        /// Clear matches none of them and returns false.
        /// </summary>
        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (sender == Regions)
            {
                var typedE = (SelectionChangedEventArgs<AddressObject>) e;
                OnRegionChanged(typedE.NewValue);
                return true;
            }

            if (sender == Districts)
            {
                var typedE = (SelectionChangedEventArgs<AddressObject>)e;
                OnDistrictChanged(typedE.NewValue);
                return true;
            }

            if (sender == Cities)
            {
                var typedE = (SelectionChangedEventArgs<AddressObject>)e;
                OnCityChanged(typedE.NewValue);
                return true;
            }

            if (sender == Localities)
            {
                var typedE = (SelectionChangedEventArgs<AddressObject>)e;
                OnLocalityChanged(typedE.NewValue);
                return true;
            }

            if (sender == Streets)
            {
                var typedE = (SelectionChangedEventArgs<AddressObject>)e;
                OnStreetChanged(typedE.NewValue);
                return true;
            }

            if (sender == Houses)
            {
                var typedE = (SelectionChangedEventArgs<House>)e;
                OnHousesChanged(typedE.NewValue);
                return true;
            }

            if (sender == PlanningStructure)
            {
                var typedE = (SelectionChangedEventArgs<AddressObject>)e;
                OnPlanningStructureChanged(typedE.NewValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lets other objects receive SelectedAddressEvent through the weak-event manager, so this
        /// box does not keep them alive.
        /// </summary>
        public void AddListener(IWeakEventListener listener)
        {
            AddressSelectionChangedEventManager.AddListener(this, listener);
        }

        public void RemoveListener(IWeakEventListener listener)
        {
            AddressSelectionChangedEventManager.RemoveListener(this, listener);
        }

        void Clear()
        {
            // Each call makes new list instances; the old ones are dropped along with their
            // sources and selections.
            Regions = new CollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter>();
            Districts = new CollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter>();
            Cities = new CollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter>();
            Localities = new CollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter>();
            Streets = new CollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter>();
            Houses = new CollectionTextFilterAdapter<House, FiasHouseAdapter>();
            PlanningStructure = new CollectionTextFilterAdapter<AddressObject, FiasAddressObjectAdapter>();
            // Reset through the setters so bound fields get change notifications.
            Housing = null;
            Flat = null;
            PostIndex = null;

            Regions.RegisterFilter("Найдено:", SearchAddressObject);
            Districts.RegisterFilter("Найдено:", SearchAddressObject);
            Cities.RegisterFilter("Найдено:", SearchAddressObject);
            PlanningStructure.RegisterFilter("Найдено:", SearchAddressObject);
            Localities.RegisterFilter("Найдено:", SearchAddressObject);
            Streets.RegisterFilter("Найдено:", SearchAddressObject);
            // Houses match on the start of the number ignoring case, e.g. "12" matches "12" and
            // "120" but not "312".
            Houses.RegisterFilter("Найдено:",
                                       (searchedText, house) => house.Number.StartsWith(searchedText, StringComparison.OrdinalIgnoreCase));

            // Registers this box on every list so their selection changes arrive in
            // ReceiveWeakEvent.
            Regions.AddListener(this);
            Districts.AddListener(this);
            Cities.AddListener(this);
            PlanningStructure.AddListener(this);
            Localities.AddListener(this);
            Streets.AddListener(this);
            Houses.AddListener(this);
        }

        private bool SearchAddressObject(string searchedText, AddressObject obj)
        {
            // Both strings are lowered and split on spaces, and a match needs any name word to
            // contain any searched word. For example, "Красная Поляна" with "пол" matches through
            // "поляна", and "нов пол" also matches, since one word is enough. An empty search
            // splits to a single "", which every word contains, so every object matches.
            var result = obj.Name.ToLower().Split(' ').Any(nameWord => searchedText.ToLower().Split(' ').Any(searchedWord => nameWord.Contains(searchedWord)));// обработка нескольких слов в поиске.
            return  result;
        }

        private void SetPostIndex()
        {
            // Takes the most specific non-null postal code, from house up to region; e.g. a house
            // without a code under a street with "123456" gives "123456". When no level has one,
            // PostIndex becomes null, clearing any typed value.
            PostIndex = Houses.SelectedResult?.AdaptedItem?.PostalCode ??
                        Streets.SelectedResult?.AdaptedItem?.PostalCode ??
                        PlanningStructure.SelectedResult?.AdaptedItem?.PostalCode ??
                        Localities.SelectedResult?.AdaptedItem?.PostalCode ??
                        Cities.SelectedResult?.AdaptedItem?.PostalCode ??
                        Districts.SelectedResult?.AdaptedItem?.PostalCode ??
                        Regions.SelectedResult?.AdaptedItem?.PostalCode;
        }

        private void OnRegionChanged(AddressObject region)
        {
            // Without a region, every lower list and the free-text fields are emptied. The command
            // is re-evaluated directly here, because no load runs to do it.
            if (region == null)
            {
                PostIndex = null;
                Housing = null;
                Flat = null;
                PostIndex = null;
                PlanningStructure.Clear();
                Houses.Clear();
                Streets.Clear();
                Localities.Clear();
                Cities.Clear();
                Districts.Clear();
                _acceptCommand.RaiseCanExecuteChanged();
                return;
            }

            // Reloads every lower level with the region's identifier as parent, so each lower list
            // is scoped to the region until a narrower level is chosen.
            OnSelectAddressObject(() =>
                                      {
                                          Districts.Source = _fiasRepository.GetDistricts(region.Identifier);
                                          Localities.Source = _fiasRepository.GetLocalities(region.Identifier);
                                          Cities.Source = _fiasRepository.GetCities(region.Identifier);
                                          PlanningStructure.Source = _fiasRepository.GetPlanningStructure(region.Identifier);
                                          Streets.Source = _fiasRepository.GetStreets(region.Identifier);
                                          Houses.Source = _fiasRepository.GetHouses(region.Identifier);
                                      });
        }

        private void OnDistrictChanged(AddressObject district)
        {
            // Clearing a district rebuilds the lower lists from the region, if one is selected.
            if (district == null)
            {
                if (Regions.SelectedResult != null)
                    OnRegionChanged(Regions.SelectedResult.AdaptedItem);
                return;
            }

            // Reloads only the levels below a district; Regions and Districts themselves are left
            // as they are.
            OnSelectAddressObject(() =>
                                      {
                                          Localities.Source = _fiasRepository.GetLocalities(district.Identifier);
                                          Cities.Source = _fiasRepository.GetCities(district.Identifier);
                                          PlanningStructure.Source = _fiasRepository.GetPlanningStructure(district.Identifier);
                                          Streets.Source = _fiasRepository.GetStreets(district.Identifier);
                                          Houses.Source = _fiasRepository.GetHouses(district.Identifier);
                                      });
        }

        private void OnCityChanged(AddressObject city)
        {
            // Falls back to the nearest selected ancestor, district first and then region, and
            // repeats its reload.
            if (city == null)
            {
                if (Districts.SelectedResult != null)
                    OnDistrictChanged(Districts.SelectedResult.AdaptedItem);
                else
                    if (Regions.SelectedResult != null)
                        OnRegionChanged(Regions.SelectedResult.AdaptedItem);
                return;
            }

            OnSelectAddressObject(() =>
                                      {
                                          Localities.Source = _fiasRepository.GetLocalities(city.Identifier);
                                          PlanningStructure.Source = _fiasRepository.GetPlanningStructure(city.Identifier);
                                          Streets.Source = _fiasRepository.GetStreets(city.Identifier);
                                          Houses.Source = _fiasRepository.GetHouses(city.Identifier);
                                      });
        }

        private void OnLocalityChanged(AddressObject locality)
        {
            // Same fallback one level deeper: city, then district, then region.
            if (locality == null)
            {
                if (Cities.SelectedResult != null)
                    OnCityChanged(Cities.SelectedResult.AdaptedItem);
                else
                    if (Districts.SelectedResult != null)
                        OnDistrictChanged(Districts.SelectedResult.AdaptedItem);
                    else
                        if (Regions.SelectedResult != null)
                            OnRegionChanged(Regions.SelectedResult.AdaptedItem);
                return;
            }

            OnSelectAddressObject(() =>
                                      {
                                          // A locality narrows planning structures, streets and
                                          // houses; Cities and Districts keep their sources.
                                          PlanningStructure.Source = _fiasRepository.GetPlanningStructure(locality.Identifier);
                                          Streets.Source = _fiasRepository.GetStreets(locality.Identifier);
                                          Houses.Source = _fiasRepository.GetHouses(locality.Identifier);
                                      });
        }

        private void OnPlanningStructureChanged(AddressObject planningStructure)
        {
            // Falls back through locality, city, district and region, stopping at the first one
            // selected.
            if (planningStructure == null)
            {
                if (Localities.SelectedResult != null)
                    OnLocalityChanged(Localities.SelectedResult.AdaptedItem);
                else
                    if (Cities.SelectedResult != null)
                        OnCityChanged(Cities.SelectedResult.AdaptedItem);
                    else
                        if (Districts.SelectedResult != null)
                            OnDistrictChanged(Districts.SelectedResult.AdaptedItem);
                        else
                            if (Regions.SelectedResult != null)
                                OnRegionChanged(Regions.SelectedResult.AdaptedItem);
                return;
            }

            OnSelectAddressObject(() =>
                                      {
                                          // A planning structure narrows only streets and houses.
                                          Streets.Source = _fiasRepository.GetStreets(planningStructure.Identifier);
                                          Houses.Source = _fiasRepository.GetHouses(planningStructure.Identifier);
                                      });
        }

        private void OnStreetChanged(AddressObject street)
        {
            // For example, clearing the street with a city selected but no planning structure or
            // locality calls OnCityChanged, which reloads localities, planning structures, streets
            // and houses under that city.
            if (street == null)
            {
                if (PlanningStructure.SelectedResult != null)
                    OnPlanningStructureChanged(PlanningStructure.SelectedResult.AdaptedItem);
                else
                    if (Localities.SelectedResult != null)
                        OnLocalityChanged(Localities.SelectedResult.AdaptedItem);
                    else
                        if (Cities.SelectedResult != null)
                            OnCityChanged(Cities.SelectedResult.AdaptedItem);
                        else
                            if (Districts.SelectedResult != null)
                                OnDistrictChanged(Districts.SelectedResult.AdaptedItem);
                            else
                                if (Regions.SelectedResult != null)
                                    OnRegionChanged(Regions.SelectedResult.AdaptedItem);
                return;
            }

            // A street narrows only the houses.
            OnSelectAddressObject(() => Houses.Source = _fiasRepository.GetHouses(street.Identifier));
        }

        private void OnHousesChanged(House houses)
        {
            // A house loads nothing; only the postcode is recomputed, now preferring the house's
            // own code.
            SetPostIndex();
        }

        /// <summary>
        /// Runs the repository calls on a worker task while IsBusy is true. A failure is reported
        /// through the error callback and logged, not rethrown. The postcode refresh, command
        /// re-evaluation and IsBusy reset always run afterwards, on the worker thread. Calls run one
        /// after another in the order made, and IsBusy clears when the last pending one ends.
        /// </summary>
        private void OnSelectAddressObject(Action actionToExecute)
        {
            // Counted on the caller's thread before the work is queued, so an earlier load that
            // finishes cannot drop the count to zero and clear IsBusy while this one waits.
            Interlocked.Increment(ref _pendingLoads);
            IsBusy = true;
            // The continuation runs after the previous task whatever its outcome, and exceptions
            // are caught inside, so one failed load does not stop later ones.
            _loadTask = _loadTask.ContinueWith(previous =>
                                      {
                                          try
                                          {
                                              actionToExecute();
                                          }
                                          catch (Exception e)
                                          {
                                              // User-facing message through the callback; the full
                                              // exception text goes to the log.
                                              _setErrorAction("Ошибка получения данных со службы ФИАС");
                                              _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                                          }
                                          // Runs even after a failure, so the postcode and command
                                          // reflect whatever lists were loaded.
                                          SetPostIndex();
                                          _acceptCommand.RaiseCanExecuteChanged();
                                          // For example, two quick selections raise the count to
                                          // 2. The first to finish leaves 1 and IsBusy true; the
                                          // second reaches 0 and clears it.
                                          if (Interlocked.Decrement(ref _pendingLoads) == 0)
                                              IsBusy = false;
                                      });

        }

        #region Private class AddressSelectionChangedEventManager

        /// <summary>
        /// Weak event manager for SelectedAddressEvent. It subscribes to a box once the box has
        /// listeners and forwards each raise to them, without the box holding strong references to
        /// the listeners.
        /// </summary>
        private class AddressSelectionChangedEventManager : WeakEventManager
        {
            private AddressSelectionChangedEventManager()
            {
            }

            private void EventHandler(object sender, SelectionChangedEventArgs<IAddressData> e)
            {
                // Forwards to every listener registered for this sender; they get it in
                // ReceiveWeakEvent with this manager's type.
                DeliverEvent(sender, e);
            }

            public static AddressSelectionChangedEventManager CurrentManager
            {
                get
                {
                    var managerType = typeof(AddressSelectionChangedEventManager);
                    // Created on first use and stored with SetCurrentManager, so later calls reuse
                    // the same instance.
                    var manager = (AddressSelectionChangedEventManager)GetCurrentManager(managerType);

                    if (manager == null)
                    {
                        manager = new AddressSelectionChangedEventManager();
                        SetCurrentManager(managerType, manager);
                    }
                    return manager;
                }
            }

            /// <summary>
            /// Called by WeakEventManager when the first listener for a box is added; StopListening
            /// below detaches when the last one is removed.
            /// </summary>
            protected override void StartListening(object source)
            {
                ((FiasAddressBox) source).SelectedAddressEvent += EventHandler;
            }

            protected override void StopListening(object source)
            {
                ((FiasAddressBox) source).SelectedAddressEvent -= EventHandler;
            }

            public static void AddListener(FiasAddressBox source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedAddListener(source, listener);
            }

            public static void RemoveListener(FiasAddressBox source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedRemoveListener(source, listener);
            }
        }

        #endregion
    }
}
