using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	/// <summary>
    /// Класс листа 02, приложения 4 для декларации на прибыль.
    /// </summary>
    public class Лист02Приложение4
    {
        /// <summary>
        /// Must not be null; every getter dereferences it directly.
        /// </summary>
        private ФайлДокументПрибыльРасчНалУбытУменНБ _umen;

        public Лист02Приложение4(ФайлДокументПрибыльРасчНалУбытУменНБ umen)
        {
            _umen = umen;
        }


        /// <summary>
        /// Тип налогоплательщика.
        /// </summary>
        [InCameralCheckName("ТипНалогоплательщика")]
        public string ТипНалогоплательщика
        {
            // Never null; a missing type reads as an empty string.
            get { return _umen.ТипНП ?? String.Empty; }
        }
		
		/// <summary>
        /// Строка 010 приложения 4. Общая сумма убытков, не перенесённых на начало налогового периода (ОстУбытНачВс).
        /// </summary>
        [InCameralCheckName("Строка010")]
        public int Строка010
        {
            get
            {
                int number;
                // Missing, fractional or out-of-range text reads as 0, the same as a reported
                // zero.
                int.TryParse(_umen.ОстУбытНачВс, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 140 приложения 4. Налоговая база (НалБаза).
        /// </summary>
        [InCameralCheckName("Строка140")]
        public int Строка140
        {
            get
            {
                int number;
                int.TryParse(_umen.НалБаза, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 150 приложения 4. Сумма убытков, уменьшающая налоговую базу (УбытУмНалБаза).
        /// </summary>
        [InCameralCheckName("Строка150")]
        public int Строка150
        {
            get
            {
                int number;
                int.TryParse(_umen.УбытУмНалБаза, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 160 приложения 4. Общая сумма убытков, не перенесённых на конец налогового периода (ОстУбытКонВс).
        /// </summary>
        [InCameralCheckName("Строка160")]
        public int Строка160
        {
            get
            {
                int number;
                int.TryParse(_umen.ОстУбытКонВс, out number);
                return number;
            }
        }

		/// <summary>
        /// Строки 040-130 приложения 4 (ОстУбытНачПерГод).
        /// </summary>
        [InCameralCheckName("Строки040_130")]
        public List<Лист02Приложение4ДинамическаяСтрока> Строки040_130
        {
            // Builds a new list of new wrappers on every read, in source order. Changing the
            // returned list leaves the return untouched. A null ОстУбытНачПерГод makes Select
            // throw ArgumentNullException, and an empty one gives an empty list.
            get { return _umen.ОстУбытНачПерГод.Select(s => new Лист02Приложение4ДинамическаяСтрока(s)).ToList(); }
        }
	}

	/// <summary>
    /// Класс динамической строки листа 02, приложения 4 для декларации на прибыль.
    /// </summary>
    public class Лист02Приложение4ДинамическаяСтрока
    {
        private ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод _nPer;

        public Лист02Приложение4ДинамическаяСтрока(ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод nPer)
        {
            _nPer = nPer;
        }

        /// <summary>
        /// Год. (Строка 040-130)
        /// </summary>
        [InCameralCheckName("Год")]
        public int Год
        {
            get
            {
                int number;
                // A missing or non-numeric year reads as 0, so rules that match or order rows by
                // year must allow for a 0 entry.
                int.TryParse(_nPer.Год, out number);
                return number;
            }
        }

        /// <summary>
        /// Сумма. (Строка 040-130)
        /// </summary>
        [InCameralCheckName("Сумма")]
        public int Сумма
        {
            get
            {
                int number;
                // Filled from ОстУбыт, not from a field named Сумма.
                int.TryParse(_nPer.ОстУбыт, out number);
                return number;
            }
        }
	}
}
