using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    /// <summary>
    /// Раздел 4: Расчет суммы налога по операциям, применение ставки 0 процентов по которым подтверждено
    /// </summary>
    public class Раздел4
    {
        /// <summary>
        /// Данные из файла обмена
        /// </summary>
        private НДСНалПодтв0 _data;

        /// <summary>
        /// Инициализирует новый экземпляр класса Раздел4
        /// </summary>
        /// <param name="data">Данные из файла обмена</param>
        public Раздел4(НДСНалПодтв0 data)
        {
            _data = data;
        }

        [InCameralCheckName("Строки010_050")]
        public IEnumerable<Раздел4Строка010_050> Раздел4Строки010_050
        {
            get
            {
                // Each enumeration walks the current list in file order; an absent list yields
                // nothing.
                var rows = _data.СумОпер4;
                if (rows.IsNull())
                    yield break;
                foreach (var item in rows)
                    yield return new Раздел4Строка010_050(item);
            }
        }

        [InCameralCheckName("Строка120")]
        public string Строка120
        {
            // Line 120 passes the filed total through unless it is negative; a negative total goes
            // to line 130, and line 120 then reads "0".
            get
            {
                int newVal;
                if (int.TryParse(_data.СумИсчислИтог, out newVal) && newVal < 0)
                    return "0";
                return _data.СумИсчислИтог ?? "0";
            }
        }

        [InCameralCheckName("Строка130")]
        public string Строка130
        {
            // Line 130 shows the size of a negative total as a positive number: "-700" gives
            // "700", while "700" or a missing total gives "0".
            get
            {
                int newVal;
                // TryParse fails on null, so a missing total needs no separate check; values
                // beyond int range or with fractions also give "0".
                if (int.TryParse(_data.СумИсчислИтог, out newVal))
                {
                    if (newVal < 0)
                        return System.Math.Abs(newVal).ToString();
                }
                return "0";
            }
        }

        [InCameralCheckName("Строка080")]
        public string Строка080
        {
            // A missing СумОпер1010447 block or a missing amount reads as "0".
            get { return _data.СумОпер1010447.With(x => x.НалВосст) ?? "0"; }
        }

    }

    /// <summary>
    /// Раздел 4 строки 010-050
    /// </summary>
    public class Раздел4Строка010_050
    {
        /// <summary>
        /// Данные из файла обмена
        /// </summary>
        private НДСНалПодтв0СумОпер4 _data;

        /// <summary>
        /// Инициализирует новый экземпляр класса Раздел4Строка010_050
        /// </summary>
        /// <param name="data">Данные из файла обмена</param>
        public Раздел4Строка010_050(НДСНалПодтв0СумОпер4 data)
        {
            _data = data;
        }

        [InCameralCheckName("Строка030")]
        public string Строка030
        {
            // Each repeated row reads its own amounts; missing ones read as "0".
            get { return _data.НалВычПод ?? "0"; }
        }

        [InCameralCheckName("Строка040")]
        public string Строка040
        {
            get { return _data.НалНеПод ?? "0"; }
        }

        [InCameralCheckName("Строка050")]
        public string Строка050
        {
            get { return _data.НалВосст ?? "0"; }
        }
    }
}
