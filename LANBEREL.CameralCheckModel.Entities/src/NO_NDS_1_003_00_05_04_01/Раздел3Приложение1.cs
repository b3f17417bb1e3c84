using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    /// <summary>
    /// Приложение 1 к разделу 3: Расчет суммы налога, подлежащей восстановлению
    /// </summary>
    public class Раздел3Приложение1
    {
        /// <summary>
        /// Данные из файла обмена
        /// </summary>
        private НДССумУпл164СумВосУпл _data;

        /// <summary>
        /// Инициализирует новый экземпляр класса Раздел3Приложение1
        /// </summary>
        /// <param name="data">Данные из файла обмена</param>
        public Раздел3Приложение1(НДССумУпл164СумВосУпл data)
        {
            _data = data;
        }

        /// <summary>
        /// КодОпНедв
        /// </summary>
        [InCameralCheckName("Строка030")]
        public string Строка030
        {
            // A missing code reads as an empty string rather than "0", since it is a code and not
            // an amount.
            get { return _data.КодОпНедв ?? ""; }
        }

        /// <summary>
        /// Строки080
        /// </summary>
        [InCameralCheckName("Строки080")]
        public IEnumerable<Раздел3Приложение1Строка080> Строки080
        {
            // Iterator body: the null check runs when enumeration starts, not when the property is
            // read.
            get
            {
                // An absent list gives an empty sequence rather than null, so callers can always
                // enumerate it.
                if (_data.СведНалГод.IsNull())
                    yield break;
                // Rows come in file order, one wrapper per entry, and repeated years are all kept.
                foreach (var item in _data.СведНалГод)
                    yield return new Раздел3Приложение1Строка080(item);
            }
        }
    }

    /// <summary>
    /// Строки080 раздела 3 приложения 1
    /// </summary>
    public class Раздел3Приложение1Строка080
    {
        /// <summary>
        /// Данные из файла обмена
        /// </summary>
        private НДССумУпл164СумВосУплСведНалГод _data;

        /// <summary>
        /// Инициализирует новый экземпляр класса Раздел3Приложение1Строка080
        /// </summary>
        /// <param name="data">Данные из файла обмена</param>
        public Раздел3Приложение1Строка080(НДССумУпл164СумВосУплСведНалГод data)
        {
            _data = data;
        }

        /// <summary>
        /// ГодОтч
        /// </summary>
        [InCameralCheckName("Графа1")]
        public string Графа1
        {
            // The year has no fallback and can be null when absent.
            get { return _data.ГодОтч; }
        }

        /// <summary>
        /// НалГод
        /// </summary>
        [InCameralCheckName("Графа4")]
        public string Графа4
        {
            get { return _data.НалГод ?? "0"; }
        }
    }
}
