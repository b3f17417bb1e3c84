/*
 * Joins the non-null parts of an address into one line: each part from country to street gets a
 * trailing comma, the house, building and apartment parts get short prefixes, and the trailing
 * separators are then trimmed.
 */
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Helpers
{
    /// <summary>
    /// Класс хелпер для адреса
    /// </summary>
    internal static class AddressHelper
    {
        /// <summary>
        /// Строка с адресом
        /// </summary>
        public static string GetAddressString(IAddress address)
        {
            // Null parts become empty strings, but the separating spaces in the format stay. So
            // Country "A" and City "B" alone give "A,   B, " before trimming and "A,   B" after
            // it. An empty but non-null part still adds its comma.
            return string.Format("{0} {1} {2} {3} {4}{5}{6}{7}",
                address.Country != null ? address.Country + "," : "",
                address.Region != null ? address.Region + "," : "",
                address.Area != null ? address.Area + "," : "",
                address.City != null ? address.City + "," : "",
                address.Street != null ? address.Street + "," : "",
                address.Home != null ? " д. " + address.Home : "",
                address.Housing != null ? " к. " + address.Housing : "",
                address.Apartment != null ? " кв. " + address.Apartment : ""
                ).TrimEnd(' ', ',', '.');
        }
    }
}
