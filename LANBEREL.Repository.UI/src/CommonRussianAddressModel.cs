/*
 * Backs an editable Russian address form for WPF binding. Field properties feed an accept command
 * that, once a post index and at least one of region, district, city or locality are filled, packs
 * the trimmed fields into a new AddressData and announces the old and new records through
 * SelectedAddressEvent. Assigning Data works the other way: it spreads a record into the fields,
 * or clears them when the record is null. Regions come from a dictionary read once in the
 * constructor, and choosing one copies its key and label into RegionCode and Region. Listeners
 * subscribe through a nested WeakEventManager, so the model holds no strong reference to them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.DictionaryRepository;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;
using System.Windows;
using System.Windows.Input;

namespace LANBEREL.Repository.UI
{
    /// <summary>
    /// Most field setters re-evaluate the accept command so its availability follows the form.
    /// Street and Housing skip this, and the availability check reads none of Street, Housing,
    /// House, Flat or Country.
    /// </summary>
    internal class CommonRussianAddressModel : PropertyChangedObject, ICountryAddressViewModel, ICommonAddressModel
    {
        //команда подтверждения ввода адреса 
        private DelegateCommand _acceptCommand;

        //населенный пункт (город)
        private string _city;

        //страна
        private string _country;

        //данные
        private IAddressData _data;

        //район 
        private string _district;

        //номер квартиры
        private string _flat;

        //номер строения
        private string _house;

        //корпус
        private string _housing;

        // населенный пункт
        private string _locality;

        // индекс
        private uint? _postIndex;

        //выбранный регион (словарная детализация региона)
        private DictionaryRecord _selectedRegion;

        //регион (код, сокращенный код, наименование)
        private string _region;

        //улица (тип и  наименование)
        private string _street;
        
        //регион код (2x цифры - старые регионы, 3x цифры - новые регионы)
        private uint? _regionCode;

        /// <summary>
        /// конструктор адреса
        /// </summary>
        public CommonRussianAddressModel()
        {
            // инициализация словаря регионов
            LoadRegions();
            // _data starts as an empty record, so the first accept already has a previous record
            // to copy into the event arguments.
            _data = new AddressData();

            //создаем команду
            _acceptCommand = new DelegateCommand(() =>
            {
                // Execute checks the post index again because PostIndex.Value is read below, and
                // calling Execute directly bypasses CanExecute.
                if (!PostIndex.HasValue)
                {
                    return;
                }

                // A copy of the current record is taken before _data is replaced, so the event's
                // old value keeps the previous contents.
                var oldValue = _data.With(x => new AddressData(_data));
                // Region code and name come from SelectedRegion, not from the Region and
                // RegionCode properties. With no region selected, both are null in the result even
                // if Region holds text.
                var code = SelectedRegion?.Key;
                var regionCode = SelectedRegion?.Label?.Trim();
                var districtCode = District?.Trim();
                var cityCode = City?.Trim();
                var localityCode = Locality?.Trim();
                var streetCode = Street?.Trim();
                var houseCode = House?.Trim();

                // Country is not carried into the new record, and Housing and Flat are stored
                // without trimming. _data is written directly rather than through Data, so the
                // fields are not refilled from the new record.
                _data = new AddressData
                {
                    RegionCode = code,
                    Region = regionCode,
                    District = districtCode,
                    City = cityCode,
                    Locality = localityCode,
                    Street = streetCode,
                    House = houseCode,
                    Housing = Housing,
                    Flat = Flat,
                    PostIndex = PostIndex.Value
                };

                RaiseResultSelectionChagedEvent(oldValue, _data);
                RaisePropertyChanged(() => Data);
            }, () =>
            {
                // Accepting needs a post index plus at least one of region, district, city or
                // locality that is non-empty after trimming. For example, PostIndex 123456 with
                // Region "  " and City "Тула" is accepted, but the same input with City null is
                // not.
                var trimRegion = Region?.Trim();
                var district = District?.Trim();
                var city = City?.Trim();
                var locality = Locality?.Trim();

                return PostIndex.HasValue && ((!string.IsNullOrEmpty(trimRegion)) ||
                    (!string.IsNullOrEmpty(district)) || (!string.IsNullOrEmpty(city)) || (!string.IsNullOrEmpty(locality)));
            });
        }

        #region ICommonAddressProvider
        
        /// <summary>
        /// Данные
        /// </summary>
        public IAddressData Data
        {
            get { return _data; }
            set
            {
                // Fields are refilled or cleared only when SetProperty returns true. Every field
                // is rewritten through its own setter, which refreshes the command as it goes.
                if (SetProperty(ref _data, value))
                {
                    //если данные null - очищаем поля, если нет - заполняем
                    if (_data == null)
                    {
                        ClearAddressFields();
                    }
                    else
                    {
                        FillAddressFields(_data);
                    }

                    //обновляем состояние команды подтвержения ввода
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }
        /// <summary>
        /// Очистить
        /// </summary>
        public void Flush()
        {
            // Flush empties the fields but leaves Data pointing at the current record.
            ClearAddressFields();
        }
        #endregion

        #region ICountryAddressCommand

        /// <summary>
        /// страна
        /// </summary>
        public string Country
        {
            get { return _country; }
            set
            {
                if (SetProperty(ref _country, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// регион
        /// </summary>
        public string Region
        {
            get
            {
                return _region;
            }
            set
            {
                // Region and RegionCode write their fields directly, so they raise no
                // PropertyChanged of their own and only re-evaluate the accept command.
                _region = value;
                _acceptCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// регион код
        /// </summary>
        public uint? RegionCode
        {
            get { return _regionCode; }
            set
            {
                _regionCode = value;
                _acceptCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// регион - словарь
        /// </summary>
        public ObservableCollection<DictionaryRecord> RegionsDictionary { get; private set; }

        /// <summary>
        /// выбранный регион
        /// </summary>
        public DictionaryRecord SelectedRegion
        {
            get { return _selectedRegion; }
            set
            {
                // A null selection leaves Region and RegionCode as they were; a non-null one
                // overwrites both with the record's Key and Label. PropertyChanged for
                // SelectedRegion is raised on every assignment, even an unchanged one.
                _selectedRegion = value;

                if (_selectedRegion != null)
                {
                    RegionCode = _selectedRegion.Key;
                    Region = _selectedRegion.Label;
                }
                RaisePropertyChanged(() => SelectedRegion);
            }
        }

        /// <summary>
        /// район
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
        /// населенный пункт (город)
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
        /// населенный пункт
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
        /// улица
        /// </summary>
        public string Street
        {
            get { return _street; }
            set
            {
                SetProperty(ref _street, value);
            }
        }
        /// <summary>
        /// номер дома
        /// </summary>
        public string House
        {
            get
            {
                return _house;
            }
            set
            {
                if (SetProperty(ref _house, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();

                    // A house that is empty or only whitespace also clears Housing and Flat.
                    if (string.IsNullOrEmpty(_house.With(x => x.Trim())))
                    {
                        Housing = null;
                        Flat = null;
                    }
                }
            }
        }
        /// <summary>
        /// номер корпуса
        /// </summary>
        public string Housing
        {
            get
            {
                return _housing;
            }
            set
            {
                SetProperty(ref _housing, value);
            }
        }
        /// <summary>
        /// номер квартиры
        /// </summary>
        public string Flat
        {
            get
            {
                return _flat;
            }
            set
            {
                if (SetProperty(ref _flat, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// почтовый индекс
        /// </summary>
        public uint? PostIndex
        {
            get
            {
                return _postIndex;
            }
            set
            {
                if (SetProperty(ref _postIndex, value))
                {
                    _acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// команда подтверждения данных
        /// </summary>
        public ICommand AcceptCommand
        {
            get { return _acceptCommand; }
        }

        /// <summary>
        /// очисить поля адреса
        /// </summary>
        public void ClearAddressFields()
        {
            // SelectedRegion is cleared first. Because a null selection does not touch Region or
            // RegionCode, those two are reset explicitly below.
            SelectedRegion = null;
            PostIndex = null;
            Country = null;
            Region = null;
            RegionCode = 0;
            District = null;
            City = null;
            Locality = null;
            Street = null;
            House = null;
            Housing = null;
            Flat = null;
        }

        #region Private Members
        /// <summary>
        /// Заполнение полей адреса
        /// </summary>
        /// <param name="data">Данные для заполнения</param>
        private void FillAddressFields(IAddressData data)
        {
            // Region and RegionCode are overwritten only when the record supplies them; otherwise
            // their earlier values remain.
            PostIndex = data.PostIndex;
            Country = data.Country;
            if (!string.IsNullOrEmpty(data.Region))
            {
                Region = data.Region;
            }
            if (data.RegionCode.HasValue)
            {
                RegionCode = data.RegionCode;
            }

            // This lookup runs after Region is set, so a matching dictionary entry replaces Region
            // and RegionCode with its own label and key. With no code, or no matching entry, the
            // values set above stay.
            if (data.RegionCode.HasValue)
            {
                SelectedRegion = RegionsDictionary.FirstOrDefault(r => r.Key == data.RegionCode.Value);
            }
            else
            {
                SelectedRegion = null;
            }

            District = data.District;
            City = data.City;
            Locality = data.Locality;
            Street = data.Street;
            House = data.House;
            Housing = data.Housing;
            Flat = _data.Flat;
        }

        private void LoadRegions()
        {
            // The dictionary is created and loaded only on the first call; any later call returns
            // at once.
            if (RegionsDictionary == null)
                RegionsDictionary = new ObservableCollection<DictionaryRecord>();
            else
            {
                return;
            }

            // If reading fails, the exception is swallowed and RegionsDictionary stays the empty
            // collection created above, so no region can be selected or matched.
            try
            {
                //инициализация словаря регионов
                var dictionaryReader = new DictionaryReader();
                // Records come from the dictionary named RegionCode; FillAddressFields matches
                // their Key against a record's RegionCode.
                RegionsDictionary =
                    dictionaryReader.GetRecords("RegionCode").ToObservableCollection();
            }
            catch
            {
            }
        }
        #endregion

        #region SelectedAddressEvent

        /// <summary>
        /// Weak event manager for SelectedAddressEvent. The source holds only the manager's
        /// handler, and DeliverEvent forwards each raised event to the IWeakEventListener objects
        /// registered for that source.
        /// </summary>
        private class AddressSelectionChangedEventManager : WeakEventManager
        {
            private AddressSelectionChangedEventManager()
            { }

            private void EventHandler(object sender, Utility.MVVM.SelectionChangedEventArgs<IAddressData> e)
            {
                this.DeliverEvent(sender, e);
            }
            public static AddressSelectionChangedEventManager CurrentManager
            {
                get
                {
                    // The WeakEventManager base keeps one manager per type; this one is created
                    // and registered on first access and reused afterwards.
                    var manager_type = typeof(AddressSelectionChangedEventManager);
                    AddressSelectionChangedEventManager manager = (AddressSelectionChangedEventManager)GetCurrentManager(manager_type);

                    // at first use, create and register a new manager 
                    if (manager == null)
                    {
                        manager = new AddressSelectionChangedEventManager();
                        SetCurrentManager(manager_type, manager);
                    }

                    return manager;
                }
            }
            /// <summary>
            /// The base class calls StartListening when the first listener for a source is added
            /// and StopListening when none remain. Unsubscribing with a fresh delegate works
            /// because delegates compare equal by target and method.
            /// </summary>
            protected override void StartListening(object source)
            {
                ((CommonRussianAddressModel)source).SelectedAddressEvent += new EventHandler<Utility.MVVM.SelectionChangedEventArgs<IAddressData>>(EventHandler);
            }
            protected override void StopListening(object source)
            {
                ((CommonRussianAddressModel)source).SelectedAddressEvent -= new EventHandler<Utility.MVVM.SelectionChangedEventArgs<IAddressData>>(EventHandler);
            }

            public static void AddListener(CommonRussianAddressModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedAddListener(source, listener);
            }
            public static void RemoveListener(CommonRussianAddressModel source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedRemoveListener(source, listener);
            }
        }

        /// <summary>
        /// Carries the record from before and after an accepted edit.
        /// </summary>
        public event EventHandler<Utility.MVVM.SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;

        /// <summary>
        /// Callers register here instead of subscribing to SelectedAddressEvent, so the model does
        /// not keep the listener alive.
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
        /// Called only from the accept command; when there are no subscribers, nothing happens.
        /// </summary>
        private void RaiseResultSelectionChagedEvent(IAddressData oldValue, IAddressData newValue)
        {
            if (SelectedAddressEvent != null)
            {
                SelectedAddressEvent(this, new Utility.MVVM.SelectionChangedEventArgs<IAddressData>(
                    oldValue, newValue));
            }
        }
        #endregion
        #endregion


    }

    /// <summary>
    /// Адрес проживания
    /// </summary>
    public class AddressData : IAddressData
    {
        /// <summary>
        /// Конструктор по-умолчанию
        /// </summary>
        public AddressData()
        {

        }
        /// <summary>
        /// Конструктор-копировщик
        /// </summary>
        /// <param name="value">Источник</param>
        public AddressData(IAddressData value)
        {
            // A null source leaves every property at its default. Text fields are trimmed and a
            // blank one becomes null, so "  Тула " gives "Тула" and "   " gives null. Flat and the
            // non-text values are copied unchanged.
            if (value != null)
            {
                Country = value.Country.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                CountryCode = value.CountryCode;
                Region = value.Region.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                RegionCode = value.RegionCode;
                District = value.District.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                City = value.City.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                Locality = value.Locality.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                PlanningStructure = value.PlanningStructure.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                Street = value.Street.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                House = value.House.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                Housing = value.Housing.With(x => (x.Trim().Length == 0 ? null : x.Trim()));
                Flat = value.Flat;
                PostIndex = value.PostIndex;
                KladrCode = value.KladrCode;
                FiasIdentifier = value.FiasIdentifier;
            }
        }
        /// <summary>
        /// Страна
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// Код страны
        /// </summary>
        public uint CountryCode { get; set; }
        /// <summary>
        /// Регион
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// Код региона
        /// </summary>

        public uint? RegionCode { get; set; }
        /// <summary>
        /// Район
        /// </summary>
        public string District { get; set; }
        /// <summary>
        /// Город
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// Населенный пункт
        /// </summary>
        public string Locality { get; set; }
        /// <summary>
        /// Улица
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public uint? PostIndex { get; set; }
        /// <summary>
        /// Дом
        /// </summary>
        public string House { get; set; }
        /// <summary>
        /// Корпус
        /// </summary>
        public string Housing { get; set; }
        /// <summary>
        /// Квартира
        /// </summary>
        public string Flat { get; set; }
        /// <summary>
        /// КЛАДР код
        /// </summary>
        public string KladrCode { get; set; }
        /// <summary>
        /// Планировочная структура
        /// </summary>
        public string PlanningStructure { get; set; }

        /// <summary>
        /// ФИАС код
        /// </summary>
        public Guid? FiasIdentifier { get; set; }
    }
}
