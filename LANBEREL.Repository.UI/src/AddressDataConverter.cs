/*
 * Formats an address record into a single display line for one-way WPF binding. It collects the
 * non-null parts in a fixed order (post index, region, district, city, locality, street, house)
 * and joins them with a comma and a space. Values that are not address records pass through
 * unchanged, and converting back throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LANBEREL.Repository.UI
{
    /// <summary>
    /// Конвертер адреса
    /// </summary>
    public class AddressDataConverter : IValueConverter
    {
        #region Интерфейс IValueConverter
        /// <summary>
        /// Прямое преобрахование
        /// </summary>
        /// <param name="value">Данные адреса</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not IAddressData, including null, skips formatting and is returned
            // as is at the end.
            IAddressData addressModel = value as IAddressData;
            if (addressModel != null)
            {
                List<string> addressData = new List<string>();

                // почтовый индекс
                if (addressModel.PostIndex.HasValue)
                {
                    // D6 pads the index with leading zeros to six digits, so 1234 becomes
                    // "001234".
                    addressData.Add(addressModel.PostIndex.Value.ToString("D6"));
                }
                // A region name takes precedence over its code. Only null is skipped, so an empty
                // name still adds an empty segment.
                if (addressModel.Region != null)
                {
                    addressData.Add(addressModel.Region);
                }
                // код региона
                else if (addressModel.RegionCode.HasValue)
                {
                    // D2 pads to at least two digits: code 5 gives "регион 05", while code 123
                    // gives "регион 123".
                    addressData.Add(string.Format("регион {0:D2}", addressModel.RegionCode.Value));
                }

                // город, населенный пункт
                if (addressModel.District != null)
                {
                    addressData.Add(addressModel.District);
                }
                if (addressModel.City != null)
                {
                    addressData.Add(addressModel.City);
                }
                if (addressModel.Locality != null)
                {
                    addressData.Add(addressModel.Locality);
                }

                // улица
                if (addressModel.Street != null)
                {
                    addressData.Add(addressModel.Street);
                }
                // дом
                if (addressModel.House != null)
                {
                    // Building and flat appear only when a house is present. House "12", Housing
                    // "3" and Flat "45" produce "12к3 кв 45"; without a house, both are dropped.
                    string houseData = addressModel.House;
                    // корпус
                    if (addressModel.Housing != null)
                    {
                        houseData = string.Format("{0}к{1}", houseData, addressModel.Housing);
                    }
                    // квартира
                    if (addressModel.Flat != null)
                    {
                        houseData = string.Format("{0} кв {1}", houseData, addressModel.Flat);
                    }
                    addressData.Add(houseData);
                }
                // If no part is collected, the result is an empty string.
                return string.Join(", ", addressData.ToArray());
            }
            return value;
        }
        /// <summary>
        /// Обратное преобразование не поддерживается
        /// </summary>
        /// <param name="value">Значение</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that uses this converter must be one-way; writing a value back through
            // it raises this exception.
            throw new NotSupportedException("One way only!");
        }
        #endregion
    }
}
