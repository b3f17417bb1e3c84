using System.Linq;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Brings strings that may be typed with Latin look-alike letters to their Russian spelling.
    /// </summary>
    public static class PrintableStringNormalizer
    {
        private const string Latin = "ABCEHKMOPTXaceopxy";
        private const string Russian = "АВСЕНКМОРТХасеорху";

        /// <summary>
        /// The string with every Latin letter that looks like a Russian one replaced by it; null stays null.
        /// </summary>
        public static string NormalizeStringToRussian(string value)
        {
            if (value == null)
                return null;
            return new string(value.Select(c =>
            {
                var i = Latin.IndexOf(c);
                return i < 0 ? c : Russian[i];
            }).ToArray());
        }
    }
}
