/*
 * Holds a party's details for a form: either an organization name or a person's three names, and
 * either a domestic address split into text fields or a foreign country code with a free-text
 * address. Each domestic address setter stores its text and then replaces Address.Data with a new
 * AddressData built from the current one with that single part changed. When the address box
 * reports a selection, ReceiveWeakEvent writes the parts straight into the backing fields and
 * raises notifications, and a country picked in Countries returns the same way as
 * ForeignCountryCode. IsOrganization and IsForeignAddress clear the opposite group of fields when
 * they change.
 */
using System;
using System.Linq;
using LANBEREL.DictionaryRepository;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using LANBEREL.Repository.UI;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Infrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Models {
	public class UserInfoViewModel : ConfirmChangesModel, IWeakEventListener {
		#region constants

		/// <summary>
		/// Lower and upper bounds of the DiceCoefficient threshold in the fuzzy country filter; the
		/// threshold moves from the lower toward the upper bound as query and label lengths
		/// diverge.
		/// </summary>
		private const double MinAcceptableDiceCoefficient = 0.4;
		private const double MaxAcceptableDiceCoefficient = 0.7;
		/// <summary>
		/// Result cap handed to the country filter adapter.
		/// </summary>
		private const int MaxResultCount = 20;

		#endregion

		#region private members

		private string _organizationName;
		private string _lastName;
		private string _firstName;
		private string _middleName;
		private string _postIndex;
		private string _region;
		private string _district;
		private string _city;
		private string _locality;
		private string _street;
		private string _house;
		private string _housing;
		private string _flat;
		private string _foreignCountryCode;
		private string _foreignAddress;
		private bool _isForeignAddress;
		private bool _isOrganization;
		private DelegateCommand _confirmChangesCommand;
		private DelegateCommand _actualizeDataCommand;
		private IAddressBoxViewModel _address;
		/// <summary>
		/// Protected so a derived class overriding IsSynchronization can set it through
		/// SetProperty.
		/// </summary>
		protected bool _isSynchronization;
		#endregion

		#region c-tor

		/// <summary>
		/// Fields are assigned directly rather than through the setters, so IsOrganization does not
		/// clear the name fields and no change notifications fire during construction; Init runs
		/// last and only builds the country list.
		/// </summary>
		public UserInfoViewModel()
			: base() {
			_isSynchronization = true;
			_confirmChangesCommand = new DelegateCommand(RaiseChangesConfirmedEvent);
			_actualizeDataCommand = new DelegateCommand(RaiseActualizeDataRequestEvent);
			// The factory receives this instance together with code 643, the same key that Init
			// excludes from Countries.
			_address = ServiceProvider.Get<IAddressBoxViewModelFactory>().CreateAddressBox(643, this);
			_isOrganization = true;
			_isForeignAddress = false;
			Init();
		}

		private void Init() {
			// Case-insensitive prefix match; a query that trims to empty matches nothing, so blank
			// input gives the first filter no results.
			Func<string, string, bool> defaultTextSearch = (query, label) => {
				var text = query.With(x => query.Trim());
				if (string.IsNullOrEmpty(text)) {
					return false;
				}

				return label.StartsWith(text, StringComparison.OrdinalIgnoreCase);
			};

			Func<string, string, bool> fuzzyTextSearch = (query, label) => {
				var text = query.With(x => query.Trim());
				if (string.IsNullOrEmpty(text)) {
					return false;
				}

				// 1) Первый символ должен совпадать, иначе считать сравнение ненужным
				if (text.Length <= 2 || label[0].ToString().Equals(text[0].ToString(), StringComparison.OrdinalIgnoreCase) == false) {
					return false;
				}

				// 2) Длина str1 определяет порог подобия str1 и str2
				// 	  Чем короче str1, тем выше уровень подобия str1 и str2.
				if (text.Length >= label.Length) {
					// строка, с которой поступает сравнение больше, сравниваемой строки
					var penalty = (1 - (label.Length / (double)text.Length));
					// Query at least as long as the label: an 8-character query against a
					// 6-character label gives penalty 1 − 6/8 = 0.25 and threshold 0.4 + 0.25 ×
					// 0.3 = 0.475, while equal lengths keep the lower bound 0.4.
					var myMinAcceptableDiceCoefficient = MinAcceptableDiceCoefficient + (penalty * (MaxAcceptableDiceCoefficient - MinAcceptableDiceCoefficient));

					return label.DiceCoefficient(text, StringComparison.OrdinalIgnoreCase) >= myMinAcceptableDiceCoefficient;
				} else {
					// строка, с которой поступает сравнение меньше, сравниваемой строки
					var penalty = (1 - (text.Length / (double)label.Length));
					// Query shorter than the label: "Fran" against "France" gives penalty 1 − 4/6
					// ≈ 0.33 and threshold about 0.5; the longer the label relative to the query,
					// the closer the threshold gets to 0.7.
					var myMinAcceptableDiceCoefficient = MinAcceptableDiceCoefficient + (penalty * (MaxAcceptableDiceCoefficient - MinAcceptableDiceCoefficient));

					// In both branches the shorter string is the receiver of DiceCoefficient and
					// the longer one its argument.
					return text.DiceCoefficient(label, StringComparison.OrdinalIgnoreCase) >= myMinAcceptableDiceCoefficient;
				}
			};

			// Countries come from the "OKCM" dictionary without key 643, sorted by label and
			// materialized into a list before being wrapped with the result cap.
			var countryRepo = new DictionaryReader();

			var countries = new CollectionTextFilterAdapter<DictionaryRecord, CountryAdapter>(
				(from x in countryRepo.GetRecords("OKCM")
				 where x.Key != 643
				 orderby x.Label
				 select x).ToList(),
				MaxResultCount
			);

			Countries = countries;
			// The prefix filter is registered before the fuzzy one; each receives the current
			// query text and the record label.
			Countries.RegisterFilter("Найдено:", (text, record) => defaultTextSearch(text, record.Label));
			Countries.RegisterFilter("Возможно вы искали:", (text, record) => fuzzyTextSearch(text, record.Label));
			// Registers this instance with the adapter; ReceiveWeakEvent handles the notifications
			// whose sender is Countries.
			countries.AddListener(this);
		}

		#endregion

		#region virtual proeprties 

		/// <summary>
		/// Virtual so a derived model can add its own flags to the recomputation.
		/// </summary>
		public virtual bool IsSynchronization {
			get {
				return _isSynchronization;
			}
			set {
				// When the value changes, both flags are rederived from the data: IsOrganization
				// from a non-empty OrganizationName, IsForeignAddress from a non-empty
				// ForeignCountryCode; their setters then clear the opposite fields if a flag
				// actually flips.
				if (SetProperty(ref _isSynchronization, value, () => IsSynchronization)) {
					IsOrganization = String.IsNullOrEmpty(OrganizationName) == false;
					IsForeignAddress = String.IsNullOrEmpty(ForeignCountryCode) == false;
				}
			}
		}

		#endregion

		#region public properties

		public bool IsOrganization {
			get {
				return _isOrganization;
			}
			set {
				// Only a reported change clears fields: switching to organization drops the three
				// person names, switching away drops OrganizationName, and setting the same value
				// keeps everything.
				if (SetProperty(ref _isOrganization, value, () => IsOrganization) == true) {
					if (_isOrganization == true) {
						LastName = null;
						FirstName = null;
						MiddleName = null;
					} else {
						OrganizationName = null;
					}
				}
			}
		}
		public string OrganizationName {
			get {
				return _organizationName;
			}
			set {
				SetProperty(ref _organizationName, value, () => OrganizationName);
			}
		}
		public string LastName {
			get {
				return _lastName;
			}
			set {
				SetProperty(ref _lastName, value, () => LastName);
			}
		}
		public string FirstName {
			get {
				return _firstName;
			}
			set {
				SetProperty(ref _firstName, value, () => FirstName);
			}
		}
		public string MiddleName {
			get {
				return _middleName;
			}
			set {
				SetProperty(ref _middleName, value, () => MiddleName);
			}
		}

		public IAddressBoxViewModel Address {
			get {
				return _address;
			}
			private set {
				SetProperty(ref _address, value, () => Address);
			}
		}

		public string PostIndex {
			get {
				return _postIndex;
			}
			set {
				// Text that parses as uint, such as "012345", goes into AddressData as 12345;
				// anything else, including null and empty, removes the post index from the copy,
				// or leaves Data null when there was none yet.
				if (SetProperty(ref _postIndex, value, () => PostIndex)) {
					uint postIndex;
					if (uint.TryParse(value, out postIndex)) {
						Address.Data = new AddressData(Address.Data) {
							PostIndex = postIndex
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								PostIndex = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string Region {
			get {
				return _region;
			}
			set {
				// Same scheme as PostIndex for the region code: "7" is stored as 7, and a later
				// address selection shows it back as "07".
				if (SetProperty(ref _region, value, () => Region)) {
					uint regionCode;
					if (uint.TryParse(value, out regionCode)) {
						Address.Data = new AddressData(Address.Data) {
							RegionCode = regionCode
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								RegionCode = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string District {
			get {
				return _district;
			}
			set {
				// The stored text is trimmed first, so a whitespace-only entry counts as empty and
				// removes District from the address data; City, Locality, Street, House and
				// Housing follow the same pattern.
				if (SetProperty(ref _district, value.With(x => x.Trim()), () => District)) {
					if (!string.IsNullOrEmpty(_district)) {
						Address.Data = new AddressData(Address.Data) {
							District = value
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								District = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string City {
			get {
				return _city;
			}
			set {
				if (SetProperty(ref _city, value.With(x => x.Trim()), () => City)) {
					if (!string.IsNullOrEmpty(_city)) {
						Address.Data = new AddressData(Address.Data) {
							City = value
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								City = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string Locality {
			get {
				return _locality;
			}
			set {
				if (SetProperty(ref _locality, value.With(x => x.Trim()), () => Locality)) {
					if (!string.IsNullOrEmpty(_locality)) {
						Address.Data = new AddressData(Address.Data) {
							Locality = value
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								Locality = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string Street {
			get {
				return _street;
			}
			set {
				if (SetProperty(ref _street, value.With(x => x.Trim()), () => Street)) {
					if (!string.IsNullOrEmpty(_street)) {
						Address.Data = new AddressData(Address.Data) {
							Street = value
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								Street = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string House {
			get {
				return _house;
			}
			set {
				if (SetProperty(ref _house, value.With(x => x.Trim()), () => House)) {
					if (!string.IsNullOrEmpty(_house)) {
						Address.Data = new AddressData(Address.Data) {
							House = value
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								House = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string Housing {
			get {
				return _housing;
			}
			set {
				if (SetProperty(ref _housing, value.With(x => x.Trim()), () => Housing)) {
					if (!string.IsNullOrEmpty(_housing)) {
						Address.Data = new AddressData(Address.Data) {
							Housing = value
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								Housing = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		public string Flat {
			get {
				return _flat;
			}
			set {
				// Unlike the fields above, Flat is not trimmed, so emptiness is checked on the raw
				// value and a string of spaces is passed on as a flat.
				if (SetProperty(ref _flat, value, () => Flat)) {
					if (!string.IsNullOrEmpty(value)) {
						Address.Data = new AddressData(Address.Data) {
							Flat = value
						};
					} else {
						if (null != Address.Data) {
							Address.Data = new AddressData(Address.Data) {
								Flat = null
							};
						} else {
							Address.Data = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Derived and read-only: the foreign code when IsForeignAddress is set, otherwise the
		/// country carried by the address box data.
		/// </summary>
		public string Country {
			get {
				if (IsForeignAddress) {
					return ForeignCountryCode;
				}
				return Address.Data.With(x => x.Country);
			}
		}

		public bool IsForeignAddress {
			get {
				return _isForeignAddress;
			}
			// On a real change, switching to foreign clears every domestic field and the address
			// data, and switching back clears the foreign code and address.
			set {
				if (SetProperty(ref _isForeignAddress, value, () => IsForeignAddress)) {
					if (_isForeignAddress) {
						ClearRussianAddressProperties();
					} else {
						ForeignCountryCode = null;
						ForeignAddress = null;
					}
				}
			}
		}
		#endregion

		#region foreign addresses related commands and properties

		/// <summary>
		/// Доступные для выбора страны
		/// </summary>
		public ICollectionTextFilterAdapter<DictionaryRecord, CountryAdapter> Countries {
			get;
			private set;
		}

		/// <summary>
		/// Код страны
		/// </summary>
		public string ForeignCountryCode {
			get {
				return _foreignCountryCode;
			}
			// A numeric code is looked up only among the adapter's current Results and selected if
			// found, so "040" parses to 40 and selects the entry whose Code is 40; a null, empty
			// or non-numeric code clears the adapter's results instead.
			set {
				if (SetProperty(ref _foreignCountryCode, value, () => ForeignCountryCode)) {
					uint countryCode;
					if (!string.IsNullOrEmpty(_foreignCountryCode) && uint.TryParse(_foreignCountryCode, out countryCode)) {
						var adapter = Countries.Results.FirstOrDefault(x => x.Code == countryCode);
						if (null != adapter) {
							Countries.SelectCommand.Execute(adapter);
						}
					} else {
						Countries.ClearResultCommand.Execute(null);
					}
				}
			}
		}

		/// <summary>
		/// Адресная строка для иностранцев
		/// </summary>
		public string ForeignAddress {
			get {
				return _foreignAddress;
			}
			set {
				SetProperty(ref _foreignAddress, value, () => ForeignAddress);
			}
		}

		#endregion

		#region commands
		public ICommand ConfirmChangesCommand {
			get {
				return _confirmChangesCommand;
			}
		}

		public ICommand ActualizeDataCommand {
			get {
				return _actualizeDataCommand;
			}
		}
		#endregion

		#region IWeakEventListener implementation
		/// <summary>
		/// Получает уведомления об изменении выбора из списка
		/// </summary>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
			// Returns true for the two senders it handles and false for any other; each cast goes
			// through object and throws if the arguments are of another type.
			if (sender == Address) {
				var args = (SelectionChangedEventArgs<IAddressData>)(object)e;
				RaiseResultSelectionChagedEvent(args.OldValue, args.NewValue);
				return true;
			}

			if (sender == Countries) {
				var args = (SelectionChangedEventArgs<DictionaryRecord>)(object)e;
				// The record key is written as three digits, so key 40 becomes "040", which the
				// ForeignCountryCode setter parses back to 40; a cleared selection gives an empty
				// string, which clears the adapter results.
				ForeignCountryCode = args.NewValue != null ? args.NewValue.Key.ToString("D3") : string.Empty;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Writes the backing fields directly so the setters do not rebuild Address.Data from the
		/// data just selected, then notifies bindings; post index 12345 shows as "012345", region 7
		/// as "07", and missing parts become null.
		/// </summary>
		private void RaiseResultSelectionChagedEvent(IAddressData oldAddressData, IAddressData newAddressData) {
			_postIndex = newAddressData.With(x => x.PostIndex.HasValue ? x.PostIndex.Value.ToString("D6") : null) ?? null;
			_region = newAddressData.With(x => x.RegionCode.HasValue ? x.RegionCode.Value.ToString("D2") : null) ?? null;
			_district = newAddressData.With(x => x.District) ?? null;
			_city = newAddressData.With(x => x.City) ?? null;
			_locality = newAddressData.With(x => x.Locality) ?? null;
			_street = newAddressData.With(x => x.Street) ?? null;
			_house = newAddressData.With(x => x.House) ?? null;
			_housing = newAddressData.With(x => x.Housing) ?? null;
			_flat = newAddressData.With(x => x.Flat) ?? null;

			RaisePropertyChanged(() => PostIndex);
			RaisePropertyChanged(() => Region);
			RaisePropertyChanged(() => District);
			RaisePropertyChanged(() => City);
			RaisePropertyChanged(() => Locality);
			RaisePropertyChanged(() => Street);
			RaisePropertyChanged(() => House);
			RaisePropertyChanged(() => Housing);
			RaisePropertyChanged(() => Flat);

			// Choosing a domestic address drops any foreign data through the setters, which also
			// clears the country adapter when a code was set.
			ForeignCountryCode = null;
			ForeignAddress = null;
		}
		#endregion

		#region private methods

		private void ClearRussianAddressProperties() {
			PostIndex = null;
			Region = null;
			District = null;
			City = null;
			Locality = null;
			Street = null;
			House = null;
			Housing = null;
			Flat = null;
			// Each setter above may leave a fresh AddressData copy with its part nulled, so the
			// data is dropped at the end to leave no partial address behind.
			Address.Data = null;
		}
		#endregion
	}
}
