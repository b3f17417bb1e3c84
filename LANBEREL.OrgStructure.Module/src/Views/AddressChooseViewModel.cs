/*
 * Lets a dialog edit an address object in place through bindable properties, and checks the
 * address before handing it back. The constructor stores the address, the country list and a save
 * callback, then registers the Save and Cancel commands. Each property setter writes straight into
 * the address, drops the stored error for that property and raises change notification. Save runs
 * IsValid, which fills the shared error store with the first validation message per field, keyed
 * by view-model property names; only if no error remains does it call the callback and set
 * CanCloseDialog. Cancel sets CanCloseDialog without calling the callback, but edits already
 * written into the address stay on that object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.GetInnServiceProxy.Utils;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Модель представления выбора адреса
    /// </summary>
    internal class AddressChooseViewModel : WithCommandsViewModel, IAddressChooseViewModel
    {
        /// <summary>
        /// Адрес
        /// </summary>
        protected IAddress _address;

        /// <summary>
        /// Действие для сохранения адреса
        /// </summary>
        protected Action<IAddress> _saveAction;

        /// <summary>
        /// Флаг выбора адреса
        /// </summary>
        protected bool _canCloseDialog;

        /// <summary>
        /// Коллекция с информацией об ошибках
        /// </summary>
        protected IViewModelErrorsInfo _errorsInfo;

        /// <summary>
        /// Инициализирует объект модели представления выбора адреса
        /// </summary>
        /// <param name="address">
        ///     Адрес
        /// </param>
        /// <param name="citizens">
        ///     Страны
        /// </param>
        /// <param name="saveAction">
        ///     Действие для сохранения адреса
        /// </param>
        public AddressChooseViewModel(IAddress address, IEnumerable<DictionaryAdapter> citizens, Action<IAddress> saveAction)
        {
            // Only the reference is stored, so every setter mutates the caller's own address
            // instance, including when the dialog is cancelled.
            _address = address;
            _saveAction = saveAction;
            // One error store is shared by the setters (which clear single entries), IsValid
            // (which clears and refills it) and the IDataErrorInfo members (which read it).
            _errorsInfo = new ViewModelErrorsInfo();
            // For any non-empty Country on the address, this list needs an entry with the same
            // Value, or the SelectedCountry getter throws.
            Countries = citizens;
            // The command bodies read _address and _saveAction when they run, not when they are
            // built, so they see the current state of the address.
            ConfigureCommands();
        }

        /// <summary>
        /// Возвращает флаг освобождения региона
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Возвращает или задает флаг выбора адреса
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canCloseDialog;
            }
            protected set
            {
                _canCloseDialog = value;
                // Notification lets a binding on this flag see the switch made by Save or Cancel;
                // the flag is never reset to false here.
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Возвращает или задает страны
        /// </summary>
        public IEnumerable<DictionaryAdapter> Countries { get; protected set; }

        /// <summary>
        /// Возвращает или задает страну
        /// </summary>
        public DictionaryAdapter SelectedCountry
        {
            get
            {
                // Blank or whitespace country gives null; otherwise First throws
                // InvalidOperationException when no entry matches, e.g. Country "X" with no entry
                // whose Value is "X".
                return _address.Country.IsNullEmptyOrWhiteSpace() ? null : Countries.First(c => c.Value == _address.Country);
            }
            set
            {
                if (value != null)
                {
                    _address.Country = value.Value;
                }
                else
                {
                    // Choosing no country resets the entire address, including ForeignAddress and
                    // KladrCode, not just the country field.
                    ClearAddress();
                }
                // Only this property's error is removed; errors on other fields stay until the
                // next IsValid run.
                _errorsInfo.ClearDataFor(() => SelectedCountry);
                RaisePropertyChanged(() => SelectedCountry);
            }
        }

        /// <summary>
        /// Очищает адрес
        /// </summary>
        private void ClearAddress()
        {
            _address.Country = null;
            _address.City = null;
            _address.Apartment = null;
            _address.District = null;
            _address.House = null;
            _address.Housing = null;
            _address.InhabitedLocality = null;
            _address.Postcode = null;
            _address.Region = null;
            _address.Street = null;
            _address.ForeignAddress = null;
            _address.KladrCode = null;
            // Raised once after the whole batch of field resets, rather than once per field.
            RaisePropertyChanged("");
        }

        /// <summary>
        /// Возвращает или задает регион
        /// </summary>
        public string Region
        {
            get
            {
                return _address.Region;
            }
            set
            {
            	// The value is written without any check, and the field's error disappears as soon
            	// as it is edited, even if the new value is still invalid; it reappears only on
            	// the next Save.
            	_address.Region = value;
                _errorsInfo.ClearDataFor(() => Region);
                RaisePropertyChanged(() => Region);
            }
        }

        /// <summary>
        /// Возвращает или задает район
        /// </summary>
        public string District
        {
            get
            {
                return _address.District;
            }
            set
            {
				_address.District = value;
                _errorsInfo.ClearDataFor(() => District);
                RaisePropertyChanged(() => District);
            }
        }

        /// <summary>
        /// Возвращает или задает город
        /// </summary>
        public string City
        {
            get
            {
                return _address.City;
            }
            set
            {
				_address.City = value;
                _errorsInfo.ClearDataFor(() => City);
                RaisePropertyChanged(() => City);
            }
        }

        /// <summary>
        /// Возвращает или задает населенный пункт
        /// </summary>
        public string Locality
        {
            get
            {
                return _address.InhabitedLocality;
            }
            set
            {
                // The view-model name Locality maps to InhabitedLocality; IsValid stores errors
                // for InhabitedLocality under Locality.
                _address.InhabitedLocality = value;
                _errorsInfo.ClearDataFor(() => Locality);
                RaisePropertyChanged(() => Locality);
            }
        }

        /// <summary>
        /// Возвращает или задает улицу
        /// </summary>
        public string Street
        {
            get
            {
                return _address.Street;
            }
            set
            {
                _address.Street = value;
                _errorsInfo.ClearDataFor(() => Street);
                RaisePropertyChanged(() => Street);
            }
        }

        /// <summary>
        /// Возвращает или задает индекс
        /// </summary>
        public string Index
        {
            get
            {
                return _address.Postcode;
            }
            set
            {
                // Index maps to Postcode, and postcode errors are stored under Index.
                _address.Postcode = value;
                _errorsInfo.ClearDataFor(() => Index);
                RaisePropertyChanged(() => Index);
            }
        }

        /// <summary>
        /// Возвращает или задает номер дома
        /// </summary>
        public string House
        {
            get
            {
                return _address.House;
            }
            set
            {
                _address.House = value;
                _errorsInfo.ClearDataFor(() => House);
                RaisePropertyChanged(() => House);
            }
        }

        /// <summary>
        /// Возвращает или задает номер корпуса
        /// </summary>
        public string Housing
        {
            get
            {
                return _address.Housing;
            }
            set
            {
                _address.Housing = value;
                _errorsInfo.ClearDataFor(() => Housing);
                RaisePropertyChanged(() => Housing);
            }
        }

        /// <summary>
        /// Возвращает или задает номер квартиры
        /// </summary>
        public string Flat 
        { 
            get 
            {
                return _address.Apartment;
            }
            set
            {
                // Flat maps to Apartment; its errors come from the IAddress validation results,
                // not the IBaseAddress ones.
                _address.Apartment = value;
                _errorsInfo.ClearDataFor(() => Flat);
                RaisePropertyChanged(() => Flat);
            }
        }

        #region IDataErrorInfo

        /// <summary>
        /// Возвращает сообщение об ошибке
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                // IsValid treats an empty value here as a valid address.
                return _errorsInfo.Error;
            }
        }

        /// <summary>
        /// Возвращает сообщение об ошибке для заданного свойства
        /// или пустую строку, если нет ошибок.
        /// </summary>
        /// <param name="columnName">
        /// Имя свойства
        /// </param>
        /// <returns>
        /// Ошибка
        /// </returns>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Keys are view-model property names such as SelectedCountry, Index or Flat,
                // because IsValid stores errors under those names and not under the address field
                // names.
                return _errorsInfo[columnName];
            }
        }

        #endregion

        /// <summary>
        /// Конфигурируем команды
        /// </summary>
        protected void ConfigureCommands()
        {
            // The callback runs and the dialog may close only when validation passes; on failure
            // the dialog stays open and the errors appear through IDataErrorInfo.
            _commands["Save"] = new DelegateCommand(() =>
            {
                if (IsValid())
                {
                    _saveAction(_address);
                    CanCloseDialog = true;
                }
            });
            // Cancel does not roll back values already written into the address.
            _commands["Cancel"] = new DelegateCommand(() =>
            {
                CanCloseDialog = true;
            });
        }

        /// <summary>
        /// Проверяет ввод адреса
        /// </summary>
        /// <returns>
        /// В случае корректности адреса – true
        /// </returns>
        protected bool IsValid()
        {
            // Clearing first removes messages left by earlier attempts or setters, so the result
            // reflects only this run.
            _errorsInfo.Clear();
            // The same object is validated twice, once as IBaseAddress and once as IAddress, so
            // both sets of rules apply.
            ValidationResults dtoValidationResults = Validation.Validate<IBaseAddress>(_address);
            ValidationResults entityValidationResults = Validation.Validate<IAddress>(_address);

            // Every field except the apartment is read from the IBaseAddress results.
            var countryValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.Country);
            // The apartment is the only field taken from the IAddress results.
            var flatValidationResults = entityValidationResults.GetValidationResultsFor(() => _address.Apartment);
            var cityValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.City);
            var districtValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.District);
            var houseValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.House);
            var housingValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.Housing);
            var localityValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.InhabitedLocality);
            var postCodeValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.Postcode);
            var regionValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.Region);
            var streetValidationResults = dtoValidationResults.GetValidationResultsFor(() => _address.Street);

            if (countryValidationResults.Any())
            {
                // Only the first message per field is kept; later messages for the same field are
                // dropped.
                _errorsInfo[() => SelectedCountry] = countryValidationResults.FirstOrDefault().Message;
            }
            if (flatValidationResults.Any())
            {
                _errorsInfo[() => Flat] = flatValidationResults.FirstOrDefault().Message;
            }
            if (cityValidationResults.Any())
            {
                _errorsInfo[() => City] = cityValidationResults.FirstOrDefault().Message;
            }
            if (districtValidationResults.Any())
            {
                _errorsInfo[() => District] = districtValidationResults.FirstOrDefault().Message;
            }
            if (houseValidationResults.Any())
            {
                _errorsInfo[() => House] = houseValidationResults.FirstOrDefault().Message;
            }
            if (housingValidationResults.Any())
            {
                _errorsInfo[() => Housing] = housingValidationResults.FirstOrDefault().Message;
            }
            if (localityValidationResults.Any())
            {
                _errorsInfo[() => Locality] = localityValidationResults.FirstOrDefault().Message;
            }
            if (postCodeValidationResults.Any())
            {
                _errorsInfo[() => Index] = postCodeValidationResults.FirstOrDefault().Message;
            }
            if (regionValidationResults.Any())
            {
                _errorsInfo[() => Region] = regionValidationResults.FirstOrDefault().Message;
            }
            if (streetValidationResults.Any())
            {
                _errorsInfo[() => Street] = streetValidationResults.FirstOrDefault().Message;
            }

            // Raised once after every error entry has been written, rather than once per field.
            RaisePropertyChanged("");
            // Any stored error makes this false; e.g. if only Street fails, Error is non-empty,
            // Save skips the callback and CanCloseDialog stays unchanged.
            return string.IsNullOrEmpty(_errorsInfo.Error);
        }
    }
}
