/*
 * Drives a cascading address picker with eight filter adapters: regions, districts, cities,
 * localities, streets, houses, housings and flats. Each adapter reports selection changes back
 * through ReceiveWeakEvent. Picking a region, district, city, locality or street loads that item's
 * children from _kladr on a background task, then refills the lower adapters on the UI thread.
 * Clearing a selection falls back to the nearest selected ancestor and reloads from it. House,
 * housing and flat lists are filtered in memory from _houses, which holds the records of the last
 * loaded level. AcceptCommand builds a new AddressData from the current selections and typed text,
 * and SelectedAddressEvent reaches outside listeners through a nested weak event manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using TORDALOR.Repository.KLADR.Entities;
using TORDALOR.Repository.KLADR;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Repository.UI;
using System.Windows;
using System.Windows.Input;
using LANBEREL.Utility.Comparers;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.Collections;
using LANBEREL.Utility.Extensions;
using System.Windows.Controls;

namespace LANBEREL.Repository.UI
{
	internal class KladrAddressBox : PropertyChangedObject, IWeakEventListener, IKladrAddressBox, ICountryAddressViewModel
	{
		/// <summary>
		/// Lower and upper bounds for the Dice score a fuzzy match must reach. The required score
		/// rises linearly from 0.40 for equal lengths toward 0.70 as the shorter string's share of
		/// the longer one falls to zero.
		/// </summary>
		private const Double MinAcceptableDiceCoefficient = 0.40;
		private const Double MaxAcceptableDiceCoefficient = 0.70;
		/// <summary>
		/// Result cap passed to the five upper adapters; the house, housing and flat adapters are
		/// built without one.
		/// </summary>
		private const Int32 MaxResultCount = 20;

		/// <summary>
		/// Orders house strings by the first run of digits as a number, so "9" sorts before "10".
		/// Strings with equal numbers, such as "9a" and "9b", compare as equal.
		/// </summary>
		private static FuncComparer<String> HouseNumberComparer;
		private DelegateCommand _acceptCommand;
		private IAddressData _data;
		/// <summary>
		/// Gates AcceptCommand through its CanExecute delegate.
		/// </summary>
		private Boolean _isAddressCompleted;
		private Boolean _isBusy;
		private IKladr _kladr;
		private UInt32? _postIndex;
		/// <summary>
		/// House records of the most recently loaded level. Written on a background task and read
		/// by the house, housing and flat handlers.
		/// </summary>
		private IEnumerable<House> _houses;

		static KladrAddressBox()
		{
			// Matches the first run of decimal digits in a string.
			var houseNumberRegex = new Regex(@"\d+", RegexOptions.Compiled | RegexOptions.Singleline);
			HouseNumberComparer = new FuncComparer<String>((firstHouse, secondHouse) =>
				{
				var firstMatch = houseNumberRegex.Match(firstHouse);

				if (firstMatch.Success)
				{
					var secondMatch = houseNumberRegex.Match(secondHouse);

					if (secondMatch.Success)
					{
						// Numeric comparison is used only when both strings contain digits.
						var firstHouseValue = UInt32.Parse(firstMatch.Value);
						var secondHouseValue = UInt32.Parse(secondMatch.Value);

						return firstHouseValue.CompareTo(secondHouseValue);
					}
				}

				// Falls back to String.CompareTo when either string has no digits.
				return firstHouse.CompareTo(secondHouse);
			});
		}

		public KladrAddressBox(IKladr kladr)
		{
			_kladr = kladr;
			_data = new AddressData();

			// InternalInitialize must come first, because Initialize clears the adapters that it
			// creates.
			InternalInitialize();
			Initialize();

			_acceptCommand = new DelegateCommand(() =>
				{
					// Built from the current _data before _data is replaced, so the event carries
					// both the values before and after acceptance.
					var oldData = _data.With(x => new AddressData(_data));
					var newData = new AddressData();

					if (PostIndex.HasValue)
						newData.PostIndex = PostIndex.Value;

					// Formats "name abbreviation" and adds a dot when the abbreviation asks for
					// one. For example, Name with abbreviation abbr and IsAbbreviationDotNeeded
					// true gives "Name abbr.".
					Func<String, Abbreviation, String> getSpelledString =
						new Func<String, Abbreviation, String>((name, abbreviation) =>
						{
						var result = "{0} {1}";

						if (abbreviation.IsAbbreviationDotNeeded)
							result += ".";

						return String.Format(result, name, abbreviation.Value);
					});


					// A region whose abbreviation is "г" in any case keeps its bare name; every
					// other region gets the spelled form.
					newData.Region = Regions.SelectedResult.With(x =>
					{
						if (x.AdaptedItem.Abbreviation.Value.ToLower() == "г")
							return x.AdaptedItem.Name;

						return getSpelledString(x.AdaptedItem.Name, x.AdaptedItem.Abbreviation);
					});
					newData.RegionCode = Regions.SelectedResult.With(x => (UInt32)x.Code);

					newData.District = Districts.SelectedResult.With(x => getSpelledString(x.AdaptedItem.Name,
																						   x.AdaptedItem.Abbreviation));
					newData.City = Cities.SelectedResult.With(x => getSpelledString(x.AdaptedItem.Name,
																					x.AdaptedItem.Abbreviation));
					newData.Locality = Localities.SelectedResult.With(x => getSpelledString(x.AdaptedItem.Name,
																							x.AdaptedItem.Abbreviation));
					newData.Street = Streets.SelectedResult.With(x => getSpelledString(x.AdaptedItem.Name,
																					   x.AdaptedItem.Abbreviation));

					// A selected house is formatted as "Type. Number"; otherwise the trimmed typed
					// text is used. An empty result leaves House unset.
					var house = Houses.SelectedResult != null ?
						Houses.SelectedResult.With(x => String.Format("{0}. {1}", x.AdaptedItem.Type,
																	  x.AdaptedItem.Number)) :
						Houses.QueryText.With(x => x.Trim());

					if (!String.IsNullOrEmpty(house))
						newData.House = house;

					// Follows the same rule as the house: a selected housing is formatted as
					// "HousingType. Housing", otherwise the trimmed query is used. The expression
					// is evaluated once for the test and again for the value.
					if (!String.IsNullOrEmpty(Housings.SelectedResult != null ?
						Housings.SelectedResult.With(x => String.Format("{0}. {1}", x.AdaptedItem.HousingType, x.AdaptedItem.Housing)) :
						Housings.QueryText.With(x => x.Trim())))
						newData.Housing = Housings.SelectedResult != null ? Housings.SelectedResult.With(x => String.Format("{0}. {1}", x.AdaptedItem.HousingType, x.AdaptedItem.Housing)) : Housings.QueryText.With(x => x.Trim());

					// Unlike house and housing, the flat query text is taken untrimmed and
					// assigned even when empty.
					if (Flats.SelectedResult != null)
						newData.Flat = Flats.SelectedResult.With(x => x.AdaptedItem.Flat);
					else
						newData.Flat = Flats.QueryText;

					// Regions.SelectedResult is dereferenced without a null check, so a region
					// must be selected when the command runs. Each lower level passes null when
					// nothing is selected there.
					var kladrCode = ConfigureKladrCodeHelper.GetKladrCode(Regions.SelectedResult.AdaptedItem,
																				Districts.SelectedResult != null ? Districts.SelectedResult.AdaptedItem : null,
																				Cities.SelectedResult != null ? Cities.SelectedResult.AdaptedItem : null,
																				Localities.SelectedResult != null ? Localities.SelectedResult.AdaptedItem : null,
																				Streets.SelectedResult != null ? Streets.SelectedResult.AdaptedItem : null);

					newData.KladrCode = kladrCode;

					// The field is assigned directly rather than through the Data setter, so no
					// Data property change is raised here.
					_data = newData;
					RaiseResultSelectionChagedEvent(oldData, newData);
				}, () => IsAddressCompleted);
		}

		#region ICountryAddressViewModel Members

		/// <summary>
		/// Raised only by the accept command. The nested manager subscribes to it for weak
		/// listeners.
		/// </summary>
		public event EventHandler<SelectionChangedEventArgs<IAddressData>> SelectedAddressEvent;


		/// <summary>
		/// A change reported by SetProperty re-evaluates whether AcceptCommand can run.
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

		public ICommand AcceptCommand
		{
			get { return _acceptCommand; }
		}

		/// <summary>
		/// Set true before each background load and reset in the UI-thread callback that ends it.
		/// </summary>
		public Boolean IsBusy
		{
			get { return _isBusy; }
			private set { SetProperty(ref _isBusy, value, "IsBusy"); }
		}

		/// <summary>
		/// Loads every region synchronously on the calling thread, sorted by name. It resets all
		/// adapters and the post index before giving the region adapter its source.
		/// </summary>
		public void Initialize()
		{
			var allRegions = _kladr.GetRegions(DomainLoad.OnlyName).OrderBy(x => x.Name).ToList();

			// Очищаем почтовый идекс
			PostIndex = null;

			Regions.Clear();
			Districts.Clear();
			Cities.Clear();
			Localities.Clear();
			Streets.Clear();
			Houses.Clear();
			Housings.Clear();
			Flats.Clear();

			Regions.Source = allRegions;
		}

		/// <summary>
		/// Performs the same reset as Initialize without reloading, then disposes _kladr.
		/// Initialize and the selection handlers still call _kladr, and the instance holds no other
		/// IKladr.
		/// </summary>
		public void Flush()
		{
			// Очищаем почтовый идекс
			PostIndex = null;

			Regions.Clear();
			Districts.Clear();
			Cities.Clear();
			Localities.Clear();
			Streets.Clear();
			Houses.Clear();
			Housings.Clear();
			Flats.Clear();

			_kladr.Dispose();
		}


		/// <summary>
		/// Dispatches by adapter identity; each cast matches that adapter's item type. Housings and
		/// Flats also carry House items. Returning false tells the weak event manager the event was
		/// not handled.
		/// </summary>
		Boolean IWeakEventListener.ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
		{
			if (sender == Regions)
			{
				var regionSelectionArgs = (SelectionChangedEventArgs<Domain>) e;
				OnRegionSelectedResult(regionSelectionArgs.NewValue);

				return true;
			}

			if (sender == Districts)
			{
				var districtSelectionArgs = (SelectionChangedEventArgs<Domain>) e;
				OnDistrictSelectedResult(districtSelectionArgs.NewValue);

				return true;
			}

			if (sender == Cities)
			{
				var citySelectionArgs = (SelectionChangedEventArgs<Domain>)e;
				OnCitySelectedResult(citySelectionArgs.NewValue);

				return true;
			}

			if (sender == Localities)
			{
				var localitySelectionArgs = (SelectionChangedEventArgs<Domain>)e;
				OnLocalitySelectedResult(localitySelectionArgs.NewValue);

				return true;
			}

			if (sender == Streets)
			{
				var streetSelectionArgs = (SelectionChangedEventArgs<Street>)e;
				OnStreetSelectedResult(streetSelectionArgs.NewValue);

				return true;
			}

			if (sender == Houses)
			{
				var houseSelectionArgs = (SelectionChangedEventArgs<House>)e;
				OnHouseSelectedResult(houseSelectionArgs.NewValue);

				return true;
			}

			if (sender == Housings)
			{
				var housingSelectionArgs = (SelectionChangedEventArgs<House>)e;
				OnHousingSelectedResult(housingSelectionArgs.NewValue);

				return true;
			}

			if (sender == Flats)
			{
				var flatSelectionArgs = (SelectionChangedEventArgs<House>)e;
				OnFlatSelectedResult(flatSelectionArgs.NewValue);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Set true when any selection finishes loading, and false only when the region selection
		/// is cleared.
		/// </summary>
		public Boolean IsAddressCompleted
		{
			get { return _isAddressCompleted; }
			private set { SetProperty(ref _isAddressCompleted, value, "IsAddressCompleted"); }
		}

		/// <summary>
		/// Each adapter property is assigned once in InternalInitialize.
		/// </summary>
		public ICollectionTextFilterAdapter<Domain, RegionAdapter> Regions
		{
			get; private set;
		}

		public ICollectionTextFilterAdapter<Domain, DomainAdapter> Districts
		{
			get; private set;
		}

		public ICollectionTextFilterAdapter<Domain, DomainAdapter> Cities
		{
			get; private set;
		}

		public ICollectionTextFilterAdapter<Domain, DomainAdapter> Localities
		{
			get; private set;
		}

		public ICollectionTextFilterAdapter<Street, StreetAdapter> Streets
		{
			get; private set;
		}

		public ICollectionTextFilterAdapter<House, HouseAdapter> Houses
		{
			get; private set;
		}

		public ICollectionTextFilterAdapter<House, HousingAdapter> Housings
		{
			get; private set;
		}

		public ICollectionTextFilterAdapter<House, FlatAdapter> Flats
		{
			get; private set;
		}

		/// <summary>
		/// Overwritten by every selection handler with the selected item's post index. A stored
		/// value of 0 becomes null.
		/// </summary>
		public UInt32? PostIndex
		{
			get { return _postIndex; }
			set { SetProperty(ref _postIndex, value, "PostIndex"); }
		}

		#endregion

		/// <summary>
		/// Builds the match functions, registers a prefix filter group and, where used, a fuzzy
		/// group on each adapter, then subscribes this instance as a weak listener.
		/// </summary>
		private void InternalInitialize()
		{
			// Case-insensitive prefix match on the trimmed query. A query that trims to empty
			// matches every label, since StartsWith with an empty string is true.
			Func<String, String, Boolean> defaultTextSearch = new Func<string, string, bool>((query, label) =>
				label.StartsWith(query.Trim(), StringComparison.OrdinalIgnoreCase));

			Func<String, String, Boolean> fuzzyTextSearch = new Func<string, string, bool>((query, label) =>
			{
				query = query.Trim();

				// Trimmed queries of two characters or fewer never match fuzzily.
				if (query.Length <= 2)
					return false;

				// Query at least as long as the label. For example, a 10-character query and a
				// 5-character label give index 0.5 and a required score of 0.40 + 0.30 × 0.5 =
				// 0.55.
				if (query.Length >= label.Length)
				{
					var index = 1d - label.Length / (Double)query.Length;
					var necessaryValue = MinAcceptableDiceCoefficient +
										 ((MaxAcceptableDiceCoefficient - MinAcceptableDiceCoefficient)*index);

					return label.DiceCoefficient(query, StringComparison.OrdinalIgnoreCase) >= necessaryValue;
				}

				// Label longer than the query. For example, a 6-character query and an
				// 11-character label give 1 − 6/11 ≈ 0.455 and a required score of about 0.536;
				// the order of the DiceCoefficient arguments is swapped here.
				var other = 1d - query.Length / (Double)label.Length;
				var necessaryRevertedValue = MinAcceptableDiceCoefficient + (MaxAcceptableDiceCoefficient - MinAcceptableDiceCoefficient)*other;

				return query.DiceCoefficient(label, StringComparison.OrdinalIgnoreCase) >= necessaryRevertedValue;
			});

			// Matches when either the label or the code text starts with the trimmed query. It is
			// used only for regions, so a region can also be found by typing its code.
			Func<String, String, String, Boolean> doubleTextSearch = new Func<string, string, string, bool>((query, label, code) =>
				label.StartsWith(query.Trim(), StringComparison.OrdinalIgnoreCase) || code.StartsWith(query.Trim(), StringComparison.OrdinalIgnoreCase));

			var regions = new CollectionTextFilterAdapter<Domain, RegionAdapter>(MaxResultCount);
			Regions = regions;
			Regions.RegisterFilter(@"Найдено:", (text, domain) => doubleTextSearch(text, domain.Name, domain.Code.ToString()));
			Regions.RegisterFilter(@"Возможно вы искали:", (text, domain) => fuzzyTextSearch(text, domain.Name));
			
			var districts = new CollectionTextFilterAdapter<Domain, DomainAdapter>(MaxResultCount);
			Districts = districts;
			Districts.RegisterFilter(@"Найдено:", (text, domain) => defaultTextSearch(text, domain.Name));
			Districts.RegisterFilter(@"Возможно вы искали:", (text, domain) => fuzzyTextSearch(text, domain.Name));

			var cities = new CollectionTextFilterAdapter<Domain, DomainAdapter>(MaxResultCount);
			Cities = cities;
			Cities.RegisterFilter(@"Найдено:", (text, domain) => defaultTextSearch(text, domain.Name));
			Cities.RegisterFilter(@"Возможно вы искали:", (text, domain) => fuzzyTextSearch(text, domain.Name));

			var localities = new CollectionTextFilterAdapter<Domain, DomainAdapter>(MaxResultCount);
			Localities = localities;
			Localities.RegisterFilter(@"Найдено:", (text, domain) => defaultTextSearch(text, domain.Name));
			Localities.RegisterFilter(@"Возможно вы искали:", (text, domain) => fuzzyTextSearch(text, domain.Name));

			var streets = new CollectionTextFilterAdapter<Street, StreetAdapter>(MaxResultCount);
			Streets = streets;
			Streets.RegisterFilter(@"Найдено:", (text, street) => defaultTextSearch(text, street.Name));
			Streets.RegisterFilter(@"Возможно вы искали:", (text, street) => fuzzyTextSearch(text, street.Name));

			// House, housing and flat adapters get only a prefix filter, on number, housing and
			// flat respectively.
			var houses = new CollectionTextFilterAdapter<House, HouseAdapter>();
			Houses = houses;
			Houses.RegisterFilter(@"Найдено:", (text, value) => defaultTextSearch(text, value.Number));

			var housings = new CollectionTextFilterAdapter<House, HousingAdapter>();
			Housings = housings;
			Housings.RegisterFilter(@"Найдено:", (text, value) => defaultTextSearch(text, value.Housing));

			var flats = new CollectionTextFilterAdapter<House, FlatAdapter>();
			Flats = flats;
			Flats.RegisterFilter(@"Найдено:", (text, value) => defaultTextSearch(text, value.Flat));

			// Listeners are attached after all filters are registered.
			regions.AddListener(this);
			districts.AddListener(this);
			cities.AddListener(this);
			localities.AddListener(this);
			streets.AddListener(this);
			houses.AddListener(this);
			housings.AddListener(this);
			flats.AddListener(this);
		}

		/// <summary>
		/// A cleared region resets every lower level, drops _houses and disables acceptance. A
		/// selected region loads its districts, cities and localities in the background.
		/// </summary>
		private void OnRegionSelectedResult(Domain selectedRegion)
		{
			if (selectedRegion == null)
			{
				PostIndex = null;

				Districts.Clear();
				Cities.Clear();
				Localities.Clear();
				Streets.Clear();
				Houses.Clear();
				Housings.Clear();
				Flats.Clear();

				IsAddressCompleted = false;
				_houses = null;

				_acceptCommand.RaiseCanExecuteChanged();

				return;
			}

			// A post index of 0 is treated as absent.
			PostIndex = selectedRegion.PostIndex != 0 ? selectedRegion.PostIndex : (UInt32?) null;

			IsBusy = true;
			Task.Factory.StartNew(() =>
			{
				// Подгружаем дочерние домены
				var domains = _kladr.ForRegion(selectedRegion.Code.RegionCode).GetSubjectedDomains(DomainLoad.OnlyName)
					.ToList();


				var districts = domains.Where(x => x.Level == DomainLevel.District).OrderBy(x => x.Name).ToList();
				// Only cities with DistrictCode 0 are kept, that is, cities directly under the
				// region.
				var cities = domains.Where(x => x.Level == DomainLevel.City && x.Code.DistrictCode == 0).OrderBy(x => x.Name).ToList();
				// Only localities outside any district and any city are kept.
				var localities = domains.Where(
					x => x.Level == DomainLevel.Locality && x.Code.DistrictCode == 0 && x.Code.CityCode == 0).OrderBy(x => x.Name).ToList();

				// Подгружаем улицы из регионов
				_kladr.LoadDomain(selectedRegion, DomainLoad.AllComplete);

				// Each street is loaded with OnlyName before sorting, so the sort uses loaded
				// names.
				foreach (var street in selectedRegion.Streets)
				{
					_kladr.LoadStreet(street, StreetLoad.OnlyName);
				}
				var streets = selectedRegion.Streets.OrderBy(x => x.Name).ToList();

				// Подгружаем дома из региона
				_houses = selectedRegion.Houses;

				// BeginInvoke queues the update without blocking the task. The other levels use
				// Invoke, which waits for the UI thread.
				UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
				{

					// An empty list clears the adapter instead of assigning an empty source.
					if (districts.Any())
						Districts.Source = districts;
					else
						Districts.Clear();

					if (cities.Any())
						Cities.Source = cities;
					else
						Cities.Clear();

					if (localities.Any())
						Localities.Source = localities;
					else
						Localities.Clear();

					if (streets.Any())
						Streets.Source = streets;
					else
						Streets.Clear();

					SetHouseSource(_houses);

					IsAddressCompleted = true;

					_acceptCommand.RaiseCanExecuteChanged();

					IsBusy = false;
				}));
			});
		}

		/// <summary>
		/// A cleared district reloads from the selected region, which replaces every district-level
		/// list. The district list itself is not refilled because that is where the selection
		/// lives.
		/// </summary>
		private void OnDistrictSelectedResult(Domain selectedDistrict)
		{
			if (selectedDistrict == null)
			{
				if (Regions.SelectedResult != null)
				{
					OnRegionSelectedResult(Regions.SelectedResult.AdaptedItem);
				}

				return;
			}

			PostIndex = selectedDistrict.PostIndex != 0 ? selectedDistrict.PostIndex : (UInt32?) null;

			IsBusy = true;
			Task.Factory.StartNew(() =>
			{
				// Подгружаем дочерние домены
				
				var domains = _kladr.ForRegion(selectedDistrict.Code.RegionCode).GetSubjectedDomains(DomainLoad.OnlyName).SkipWhile(
					x => x.Code.DistrictCode != selectedDistrict.Code.DistrictCode).Skip(1).TakeWhile(x => x.Code.DistrictCode == selectedDistrict.Code.DistrictCode).ToList();

				// Every city in the run is kept, while localities are kept only with CityCode 0,
				// that is, directly under the district.
				var cities = domains.Where(x => x.Level == DomainLevel.City).OrderBy(x => x.Name).ToList();

				var localities = domains.Where(
					x => x.Level == DomainLevel.Locality && x.Code.CityCode == 0).OrderBy(x => x.Name).ToList();

				// Подгружаем улицы из района
				_kladr.LoadDomain(selectedDistrict, DomainLoad.AllComplete);

				foreach (var street in selectedDistrict.Streets)
				{
					_kladr.LoadStreet(street, StreetLoad.OnlyName);
				}
				var streets = selectedDistrict.Streets.OrderBy(x => x.Name).ToList();

				// Подгружаем дома из района
				_houses = selectedDistrict.Houses;

				// Invoke blocks the background task until the UI update has run.
				UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
				{
					if (cities.Any())
						Cities.Source = cities;
					else
						Cities.Clear();

					if (localities.Any())
						Localities.Source = localities;
					else
						Localities.Clear();

					if (streets.Any())
						Streets.Source = streets;
					else
						Streets.Clear();

					SetHouseSource(_houses);

					IsAddressCompleted = true;

					_acceptCommand.RaiseCanExecuteChanged();

					IsBusy = false;
				}));
			});
		}

		/// <summary>
		/// A cleared city falls back to the district if one is selected, otherwise to the region.
		/// </summary>
		private void OnCitySelectedResult(Domain selectedCity)
		{
			if (selectedCity == null)
			{
				if (Districts.SelectedResult != null)
				{
					OnDistrictSelectedResult(Districts.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный район
				}
				else if (Regions.SelectedResult != null)
				{
					OnRegionSelectedResult(Regions.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный регион
				}

				return;
			}

			PostIndex = selectedCity.PostIndex != 0 ? selectedCity.PostIndex : (UInt32?) null;

			IsBusy = true;
			Task.Factory.StartNew(() =>
			{
				// Подгружаем дочерние домены

				var domains =
					_kladr.ForRegion(selectedCity.Code.RegionCode).GetSubjectedDomains(DomainLoad.OnlyName).SkipWhile(
						x =>
						x.Code.DistrictCode != selectedCity.Code.DistrictCode || x.Code.CityCode != selectedCity.Code.CityCode).
						Skip(1).TakeWhile(
							x => x.Code.DistrictCode == selectedCity.Code.DistrictCode && x.Code.CityCode == selectedCity.Code.CityCode)
						.ToList();

				// Every domain in the city's run goes to localities without a level filter.
				var localities = domains.OrderBy(x => x.Name).ToList();

				// Подгружаем улицы из города
				_kladr.LoadDomain(selectedCity, DomainLoad.AllComplete);
				
				foreach (var street in selectedCity.Streets)
				{
					_kladr.LoadStreet(street, StreetLoad.OnlyName);
				}
				var streets = selectedCity.Streets.OrderBy(x => x.Name).ToList();

				// Подгружаем дома из города
				_houses = selectedCity.Houses;

				UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
				{
					if (localities.Any())
						Localities.Source = localities;
					else
						Localities.Clear();

					if (streets.Any())
						Streets.Source = streets;
					else
						Streets.Clear();

					SetHouseSource(_houses);

					IsAddressCompleted = true;

					_acceptCommand.RaiseCanExecuteChanged();

					IsBusy = false;
				}));
			});
		}

		/// <summary>
		/// A locality has no child domains loaded here; only its streets and houses are refreshed.
		/// </summary>
		private void OnLocalitySelectedResult(Domain selectedLocality)
		{
			if (selectedLocality == null)
			{
				if (Cities.SelectedResult != null)
				{
					OnCitySelectedResult(Cities.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный город
				}
				else if (Districts.SelectedResult != null)
				{
					OnDistrictSelectedResult(Districts.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный район
				}
				else if (Regions.SelectedResult != null)
				{
					OnRegionSelectedResult(Regions.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный регион
				}

				return;
			}

			PostIndex = selectedLocality.PostIndex != 0 ? selectedLocality.PostIndex : (UInt32?) null;

			IsBusy = true;
			Task.Factory.StartNew(() =>
			{
				// Подгружаем улицы из населённого пункта
				_kladr.LoadDomain(selectedLocality, DomainLoad.AllComplete);

				foreach (var street in selectedLocality.Streets)
				{
					_kladr.LoadStreet(street, StreetLoad.OnlyName);
				}
				var streets = selectedLocality.Streets.OrderBy(x => x.Name).ToList();

				// Подгружаем дома из населённого пункта
				_houses = selectedLocality.Houses;

				UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
				{
					if (streets.Any())
						Streets.Source = streets;
					else
						Streets.Clear();

					SetHouseSource(_houses);

					IsAddressCompleted = true;

					_acceptCommand.RaiseCanExecuteChanged();

					IsBusy = false;
				}));
			});
		}

		/// <summary>
		/// A cleared street falls back through locality, city, district and region, taking the
		/// first one selected.
		/// </summary>
		private void OnStreetSelectedResult(Street selectedStreet)
		{
			if (selectedStreet == null)
			{
				if (Localities.SelectedResult != null)
				{
					OnLocalitySelectedResult(Localities.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный населённый пункт
				}
				else if (Cities.SelectedResult != null)
				{
					OnCitySelectedResult(Cities.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный город
				}
				else if (Districts.SelectedResult != null)
				{
					OnDistrictSelectedResult(Districts.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный район
				}
				else if (Regions.SelectedResult != null)
				{
					OnRegionSelectedResult(Regions.SelectedResult.AdaptedItem);
					// Сбрасываем типа выбранный регион
				}

				return;
			}

			PostIndex = selectedStreet.PostIndex != 0 ? selectedStreet.PostIndex : (UInt32?) null;

			IsBusy = true;
			// A street loads fully so that its Houses are available, and its houses replace the
			// house, housing and flat lists.
			Task.Factory.StartNew(() =>
			{
				// Подгружаем дома из улицы
				_kladr.LoadStreet(selectedStreet, StreetLoad.AllComplete);
				_houses = selectedStreet.Houses;

				UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
				{
					SetHouseSource(_houses);

					IsAddressCompleted = true;

					_acceptCommand.RaiseCanExecuteChanged();

					IsBusy = false;
				}));
			});
		}

		/// <summary>
		/// Runs synchronously without IsBusy and filters only the already loaded _houses. The post
		/// index comes from the house's ParentGroup.
		/// </summary>
		private void OnHouseSelectedResult(House house)
		{
			if (house == null)
			{
				if (Streets.SelectedResult != null)
				{
					OnStreetSelectedResult(Streets.SelectedResult.AdaptedItem); // Сбрасываем типа выбранная улица
				}
				else if (Localities.SelectedResult != null)
				{
					OnLocalitySelectedResult(Localities.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный населённый пункт
				}
				else if (Cities.SelectedResult != null)
				{
					OnCitySelectedResult(Cities.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный город
				}
				else if (Districts.SelectedResult != null)
				{
					OnDistrictSelectedResult(Districts.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный район
				}
				else if (Regions.SelectedResult != null)
				{
					OnRegionSelectedResult(Regions.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный регион
				}

				return;
			}

			PostIndex = house != null && house.ParentGroup.PostIndex != 0 ? house.ParentGroup.PostIndex : (UInt32?) null;

			// Keeps records with the same number and type that carry a housing, one per housing
			// and type pair. The first record of each pair in _houses order is kept.
			var housings = _houses.Where(x => x.ParentGroup.PostIndex != 0 && x.Number == house.Number && x.Type == house.Type && x.Housing != null &&
				x.HousingType != null).GroupBy(x => new { x.Housing, x.HousingType }).Select(
				g => g.First()).OrderBy(x => x.GeneratedName, HouseNumberComparer).ToList();

			if (housings.Any())
				Housings.Source = housings;
			else
				Housings.Clear();

			// Flats must match number, type, housing and housing type exactly and have a non-empty
			// flat. Null housing on both sides counts as equal.
			var flats = _houses.Where(x => x.ParentGroup.PostIndex != 0 && x.Number == house.Number && x.Type == house.Type && x.Housing == house.Housing &&
				x.HousingType == house.HousingType && !String.IsNullOrEmpty(x.Flat)).
				OrderBy(x => x.GeneratedName, HouseNumberComparer).ToList();

			if (flats.Any())
				Flats.Source = flats;
			else
				Flats.Clear();

			IsAddressCompleted = true;

			_acceptCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// A cleared housing falls back to the house first, then up the chain to the region.
		/// </summary>
		private void OnHousingSelectedResult(House house)
		{
			if (house == null)
			{
				if (Houses.SelectedResult != null)
				{
					OnHouseSelectedResult(Houses.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный дом
				}
				else if (Streets.SelectedResult != null)
				{
					OnStreetSelectedResult(Streets.SelectedResult.AdaptedItem); // Сбрасываем типа выбранная улица
				}
				else if (Localities.SelectedResult != null)
				{
					OnLocalitySelectedResult(Localities.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный населённый пункт
				}
				else if (Cities.SelectedResult != null)
				{
					OnCitySelectedResult(Cities.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный город
				}
				else if (Districts.SelectedResult != null)
				{
					OnDistrictSelectedResult(Districts.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный район
				}
				else if (Regions.SelectedResult != null)
				{
					OnRegionSelectedResult(Regions.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный регион
				}

				return;
			}

			PostIndex = house != null && house.ParentGroup.PostIndex != 0 ? house.ParentGroup.PostIndex : (UInt32?) null;

			// Uses the same flat filter as the house handler, with the housing record supplying
			// housing and housing type.
			var flats = _houses.Where(x => x.ParentGroup.PostIndex != 0 && x.Number == house.Number && x.Type == house.Type && x.Housing == house.Housing &&
				x.HousingType == house.HousingType && !String.IsNullOrEmpty(x.Flat)).
				OrderBy(x => x.GeneratedName, HouseNumberComparer).ToList();

			if (flats.Any())
				Flats.Source = flats;
			else
				Flats.Clear();

			IsAddressCompleted = true;

			_acceptCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Selecting a flat loads nothing. It only updates the post index and enables acceptance.
		/// </summary>
		private void OnFlatSelectedResult(House house)
		{
			if (house == null)
			{
				if (Housings.SelectedResult != null)
				{
					OnHousingSelectedResult(Housings.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный корпус
				}
				else if (Houses.SelectedResult != null)
				{
					OnHouseSelectedResult(Houses.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный дом
				}
				else if (Streets.SelectedResult != null)
				{
					OnStreetSelectedResult(Streets.SelectedResult.AdaptedItem); // Сбрасываем типа выбранная улица
				}
				else if (Localities.SelectedResult != null)
				{
					OnLocalitySelectedResult(Localities.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный населённый пункт
				}
				else if (Cities.SelectedResult != null)
				{
					OnCitySelectedResult(Cities.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный город
				}
				else if (Districts.SelectedResult != null)
				{
					OnDistrictSelectedResult(Districts.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный район
				}
				else if (Regions.SelectedResult != null)
				{
					OnRegionSelectedResult(Regions.SelectedResult.AdaptedItem); // Сбрасываем типа выбранный регион
				}

				return;
			}

			PostIndex = house != null && house.ParentGroup.PostIndex != 0 ? house.ParentGroup.PostIndex : (UInt32?) null;
			IsAddressCompleted = true;
			_acceptCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Splits one record set into three lists. Records with number and type go to Houses.
		/// Records without them but with a housing go to Housings. Records with none of these but a
		/// flat go to Flats. Any record whose ParentGroup post index is 0 is dropped.
		/// </summary>
		private void SetHouseSource(IEnumerable<House> source)
		{
			// Keeps one record per number and type pair, the first in source order, sorted with
			// HouseNumberComparer.
			var houses = source.Where(x => x.ParentGroup.PostIndex != 0 && x.Number != null && x.Type != null).GroupBy(x => new { x.Number, x.Type }).Select(g => g.First()).OrderBy(x => x.GeneratedName, HouseNumberComparer).ToList();

			if (houses.Any())
				Houses.Source = houses;
			else
				Houses.Clear();


			var housings = source.Where(x => x.ParentGroup.PostIndex != 0 && x.Number == null && x.Type == null && x.Housing != null && x.HousingType != null).GroupBy(x => new { x.Housing, x.HousingType }).
				Select(g => g.First()).OrderBy(x => x.GeneratedName, HouseNumberComparer).ToList();

			if (housings.Any())
				Housings.Source = housings;
			else
				Housings.Clear();


			var flats = source.Where(x => x.ParentGroup.PostIndex != 0 && x.Number == null && x.Type == null && x.Housing == null && x.HousingType == null &&
				!String.IsNullOrEmpty(x.Flat)).OrderBy(x => x.GeneratedName, HouseNumberComparer).ToList();

			if (flats.Any())
				Flats.Source = flats;
			else
				Flats.Clear();
		}

		/// <summary>
		/// Outside listeners receive SelectedAddressEvent through the weak manager, so this box
		/// does not keep them alive.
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
				SelectedAddressEvent(this, new SelectionChangedEventArgs<IAddressData>(oldValue, newValue));
		}

		/// <summary>
		/// Follows the WeakEventManager pattern. Exactly one manager per type is kept through
		/// GetCurrentManager and SetCurrentManager, and listeners receive events through
		/// ReceiveWeakEvent.
		/// </summary>
		private class AddressSelectionChangedEventManager : WeakEventManager
		{
			/// <summary>
			/// Private, so instances come only from CurrentManager.
			/// </summary>
			private AddressSelectionChangedEventManager()
			{
			}

			/// <summary>
			/// Forwards each raised event to every weak listener registered for the sender.
			/// </summary>
			void EventHandler(object sender, SelectionChangedEventArgs<IAddressData> e)
			{
				DeliverEvent(sender, e);
			}

			/// <summary>
			/// Creates and registers the manager on first use, then returns the registered
			/// instance.
			/// </summary>
			public static AddressSelectionChangedEventManager CurrentManager
			{
				get
				{
					Type managerType = typeof(AddressSelectionChangedEventManager);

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
			/// Called by the base class to subscribe to a source. The cast holds because sources
			/// arrive only through the typed static AddListener.
			/// </summary>
			protected override void StartListening(Object source)
			{
				((KladrAddressBox)source).SelectedAddressEvent += EventHandler;
			}

			protected override void StopListening(Object source)
			{
				((KladrAddressBox)source).SelectedAddressEvent -= EventHandler;
			}

			public static void AddListener(KladrAddressBox source, IWeakEventListener listener)
			{
				CurrentManager.ProtectedAddListener(source, listener);
			}

			public static void RemoveListener(KladrAddressBox source, IWeakEventListener listener)
			{
				CurrentManager.ProtectedRemoveListener(source, listener);
			}
		}
	}
}
