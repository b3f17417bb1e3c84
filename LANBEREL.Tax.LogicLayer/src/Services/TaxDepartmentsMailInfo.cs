/*
 * Parses and writes the setting that maps tax office codes to mail addresses, stored as a single
 * string of "code=address" pairs separated by semicolons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.SettingsConverters;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Почтовые адреса налоговых органов по их кодам; сам же служит конвертером настройки,
    /// хранящейся строкой вида "код=адрес;код=адрес".
    /// </summary>
    public class TaxDepartmentsMailInfo : ISettingsConverter<TaxDepartmentsMailInfo>
    {
        public TaxDepartmentsMailInfo()
        {
            TaxDepartmentsMailInfos = new Dictionary<string, string>();
        }

        /// <summary>
        /// Адрес электронной почты по коду налогового органа.
        /// </summary>
        public Dictionary<string, string> TaxDepartmentsMailInfos { get; private set; }

        /// <summary>
        /// Builds a new instance and leaves this one untouched. Empty parts, parts without "=" and
        /// parts that start with "=" are skipped, the value keeps any later "=", and a repeated
        /// code keeps its last value; "K1=V1;;=V2;K3;K1=V4" gives only K1 with V4.
        /// </summary>
        public TaxDepartmentsMailInfo Convert(string entity)
        {
            var result = new TaxDepartmentsMailInfo();
            if (string.IsNullOrEmpty(entity))
                return result;

            foreach (var pair in entity.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = pair.IndexOf('=');
                if (index > 0)
                    result.TaxDepartmentsMailInfos[pair.Substring(0, index)] = pair.Substring(index + 1);
            }
            return result;
        }

        public string ConvertBack(TaxDepartmentsMailInfo entity)
        {
            // Null gives an empty string, which Convert reads back as an empty map.
            return entity == null
                ? string.Empty
                : string.Join(";", entity.TaxDepartmentsMailInfos.Select(p => p.Key + "=" + p.Value));
        }
    }
}
