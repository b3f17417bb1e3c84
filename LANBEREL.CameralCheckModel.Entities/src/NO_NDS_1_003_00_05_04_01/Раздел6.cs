/*
 * Presents a section-6 declaration node as named string values: a sequence of operation rows,
 * several totals, three figures read from sub-nodes through With, and one signed total split
 * across two properties. Values are read from the wrapped data on each access, and a null field
 * becomes "0". Строка160 and Строка170 both parse the same НалИсчислИт text, so at most one of
 * them is non-zero.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class Раздел6
    {
        НДСНалНеПодтв0 _data;

        public Раздел6(НДСНалНеПодтв0 data)
        {
            _data = data;
        }

        [InCameralCheckName("Строки010_040")]
        public IEnumerable<Раздел6Строка010_040> Строки010_040
        {
            get
            {
                // An absent list and an empty list both produce no rows, and this check runs again
                // on every enumeration.
                if (!_data.СумОпер6.IsNull() && _data.СумОпер6.Count > 0)
                {
                    foreach (var item in _data.СумОпер6)
                    {
                        yield return new Раздел6Строка010_040(item);
                    }
                }
            }
        }

        [InCameralCheckName("Строка050")]
        public string Строка050 { get { return (_data.СумНал164Ит ?? "0"); } }

        [InCameralCheckName("Строка060")]
        public string Строка060 { get { return (_data.НалВычНеПодИт ?? "0"); } }

        /// <summary>
        /// The result is whatever With returns for the selector, with "0" substituted when that is
        /// null.
        /// </summary>
        [InCameralCheckName("Строка090")]
        public string Строка090 { get { return (_data.СумОпер1010449.With(x => x.КорИсч_164_23) ?? "0"); } }

        [InCameralCheckName("Строка130")]
        public string Строка130 { get { return (_data.СумОпер1010450.With(x => x.КорИсч_164_23Ув) ?? "0"); } }

        [InCameralCheckName("Строка150")]
        public string Строка150 { get { return (_data.СумОпер1010450.With(x => x.КорИсч_164_23Ум) ?? "0"); } }

        [InCameralCheckName("Строка160")]
        public string Строка160
        {
            get
            {
                var выйти = default(int);
                // Non-numeric text, a fractional value or a number outside int range fails
                // TryParse and falls through to "0". A parsed value is re-rendered, so "007" comes
                // back as "7".
                if (int.TryParse(_data.НалИсчислИт, out выйти))
                {
                    if (выйти >= 0) 
                        return выйти.ToString();
                }
                return "0";
            }
        }

        [InCameralCheckName("Строка170")]
        public string Строка170
        {
            get
            {
                var выйти = default(int);
                // Only a negative total is reported here, without its sign. For example, "-250"
                // gives "250" here and "0" from Строка160, while "1200" gives "0" here and "1200"
                // there.
                if (int.TryParse(_data.НалИсчислИт, out выйти))
                {
                    if (выйти < 0)
                        return System.Math.Abs(выйти).ToString();
                }
                return "0";
            }
        }

    }

    /// <summary>
    /// Wraps one СумОпер6 entry, returning each field as text or "0" when it is absent.
    /// </summary>
    public class Раздел6Строка010_040
    {
        НДСНалНеПодтв0СумОпер6 _data;

        public Раздел6Строка010_040(НДСНалНеПодтв0СумОпер6 data)
        {
            _data = data;
        }

        [InCameralCheckName("Строка010")]
        public string Строка010 { get { return (_data.КодОпер ?? "0"); } }

        [InCameralCheckName("Строка020")]
        public string Строка020 { get { return (_data.НалБаза ?? "0"); } }

        [InCameralCheckName("Строка030")]
        public string Строка030 { get { return (_data.СумНал164 ?? "0"); } }

        [InCameralCheckName("Строка040")]
        public string Строка040 { get { return (_data.НалВычНеПод ?? "0"); } }
    }
}
