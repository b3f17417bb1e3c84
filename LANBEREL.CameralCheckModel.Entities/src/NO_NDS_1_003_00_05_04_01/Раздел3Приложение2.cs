using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    /// <summary>
    /// Приложение 2 к разделу 3: Суммы налога исчисленные и принятые к вычету
    /// </summary>
    public class Раздел3Приложение2
    {
        /// <summary>
        /// Данные из файла обмена
        /// </summary>
        private НДССумУпл164СумВычИн _data;

        /// <summary>
        /// Инициализирует новый экземпляр класса Раздел3Приложение2
        /// </summary>
        /// <param name="data">Данные из файла обмена</param>
        public Раздел3Приложение2(НДССумУпл164СумВычИн data)
        {
            _data = data;
        }

        /// <summary>
        /// Строки
        /// </summary>
        [InCameralCheckName("Строки")]
        public IEnumerable<Раздел3Приложение2Строки> Строки
        {
            get
            {
                // The list is read once, so the check and the loop see the same reference.
                var rows = _data.СумВычИн;
                // No rows gives an empty sequence; enumerating again builds new wrappers each
                // time.
                if (rows.IsNull())
                    yield break;
                foreach (var item in rows)
                    yield return new Раздел3Приложение2Строки(item);
            }
        }
    }

    /// <summary>
    /// Строки раздела 3 приложения 2
    /// </summary>
    public class Раздел3Приложение2Строки
    {
        /// <summary>
        /// Данные из файла обмена
        /// </summary>
        private НДССумУпл164СведНалГодИ _data;

        /// <summary>
        /// Инициализирует новый экземпляр класса Раздел3Приложение2Строки
        /// </summary>
        /// <param name="data">Данные из файла обмена</param>
        public Раздел3Приложение2Строки(НДССумУпл164СведНалГодИ data)
        {
            _data = data;
        }

        /// <summary>
        /// СумНалИсч
        /// </summary>
        [InCameralCheckName("Графа2")]
        public string Графа2
        {
            // A missing amount reads as "0", so a row with no computed tax counts as zero in
            // checks.
            get { return _data.СумНалИсч ?? "0"; }
        }

        /// <summary>
        /// СумНалВыч
        /// </summary>
        [InCameralCheckName("Графа3")]
        public string Графа3
        {
            get { return _data.СумНалВыч ?? "0"; }
        }
    }
}
