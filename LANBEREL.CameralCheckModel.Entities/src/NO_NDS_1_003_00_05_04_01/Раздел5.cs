/*
 * Exposes a section-5 declaration node as named string values: two totals plus a flat sequence of
 * rows built from the nested СумОпер5 entries of every СумПер element. Each property reads the
 * wrapped data when it is accessed and returns "0" for a null field.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class Раздел5
    {
        НДСНалВычПред0 _data;

        public Раздел5(НДСНалВычПред0 data)
        {
            _data = data;
        }

        [InCameralCheckName("Строка080")]
        public string Строка080 { get { return (_data.СумВозмПдтв ?? "0"); } }
        [InCameralCheckName("Строка090")]
        public string Строка090 { get { return (_data.СумВозмНеПдтв ?? "0"); } }

        [InCameralCheckName("Строки030_070")]
        public IEnumerable<Раздел5Строки030_070> Строки030_070
        {
            get
            {
                // The getter is an iterator, so this check and the walk below run again on each
                // enumeration, and a list that IsNull reports as null yields no rows.
                if (_data.СумПер.IsNull())
                    yield break;
                foreach (var item in _data.СумПер)
                {
                    // Inner entries from all periods are flattened in order into one sequence.
                    foreach (var part in item.СумОпер5)
                    {
                        yield return new Раздел5Строки030_070(part);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps one СумОпер5 entry, returning each field as text or "0" when it is absent.
    /// </summary>
    public class Раздел5Строки030_070
    {

        НДСНалВычПред0СумОпер5 _data;

        public Раздел5Строки030_070(НДСНалВычПред0СумОпер5 data)
        {
            _data = data;
        }

        [InCameralCheckName("Строка030")]
        public string Строка030 { get { return (_data.КодОпер ?? "0"); } }
        [InCameralCheckName("Строка040")]
        public string Строка040 { get { return (_data.НалБазаПод ?? "0"); } }
        [InCameralCheckName("Строка050")]
        public string Строка050 { get { return (_data.НалВычПод ?? "0"); } }

        [InCameralCheckName("Строка060")]
        public string Строка060 { get { return (_data.НалБазаНеПод ?? "0"); } }
        [InCameralCheckName("Строка070")]
        public string Строка070 { get { return (_data.НалВычНеПод ?? "0"); } }
    }
}
