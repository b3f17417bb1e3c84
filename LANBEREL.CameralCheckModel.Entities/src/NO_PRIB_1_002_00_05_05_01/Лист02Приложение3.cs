/*
 * Exposes one declaration record as read-only properties, each tagged with InCameralCheckName to
 * give the name a cameral check uses for it. The taxpayer type comes back as text. Every other
 * property takes one string field from the record, or a sub-field of a nested element reached
 * through With, and turns it into an int with int.TryParse. Nothing is cached: each read goes back
 * to the stored record and parses again, so later changes to that record show up in the next read.
 */
using System;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	/// <summary>
    /// Класс листа 02, приложения 3 для декларации на прибыль.
    /// </summary>
    public class Лист02Приложение3
    {
        /// <summary>
        /// Holds the record that every property reads from. The constructor does not check for
        /// null, so a null record makes each getter throw NullReferenceException on its first read
        /// rather than at construction.
        /// </summary>
        private ФайлДокументПрибыльРасчНалРасчРасхОпер _rOper;

        public Лист02Приложение3(ФайлДокументПрибыльРасчНалРасчРасхОпер rOper)
        {
            // Keeps the caller's reference as given. This type only reads it and never replaces
            // it.
            _rOper = rOper;
        }

        /// <summary>
        /// Тип налогоплательщика.
        /// </summary>
        [InCameralCheckName("ТипНалогоплательщика")]
        public string ТипНалогоплательщика
        {
            // A missing ТипНП becomes an empty string, so callers can compare or concatenate the
            // type without checking for null first.
            get { return _rOper.ТипНП ?? String.Empty; }
        }

	    /// <summary>
        /// Строка 010 (КолОбРеалАИ).
        /// </summary>
        [InCameralCheckName("Строка010")]
        public int Строка010
        {
            get
            {
                // Left at 0 when parsing fails, because TryParse writes 0 to its out argument on
                // failure.
                int number;
                // The bool result is ignored, so null, empty, "12.5", "1 000" and any value beyond
                // the int range all read as 0, the same as a real zero. A leading sign and
                // surrounding spaces are accepted: " -150 " reads as -150.
                int.TryParse(_rOper.КолОбРеалАИ, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 020 (КолОбРеалАИУб).
        /// </summary>
        [InCameralCheckName("Строка020")]
        public int Строка020
        {
            get
            {
                int number;
                int.TryParse(_rOper.КолОбРеалАИУб, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 030 (ВыручРеалАИ).
        /// </summary>
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int number;
                // Amounts above int.MaxValue (2147483647) do not wrap or get cut short. TryParse
                // fails on them, so "3000000000" reads as 0.
                int.TryParse(_rOper.ВыручРеалАИ, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 040 (ОстСтРеалАИ).
        /// </summary>
        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int number;
                int.TryParse(_rOper.ОстСтРеалАИ, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 050 (ПрибРеалАИ).
        /// </summary>
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int number;
                // Profit and the loss on the next line come from two separate fields. Neither
                // getter derives one from the other, so both can be non-zero at once if the record
                // holds both.
                int.TryParse(_rOper.ПрибРеалАИ, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 060 (УбытРеалАИ).
        /// </summary>
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытРеалАИ, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 100 (ВыручРеалПТ, ВыручРеалПТДоСр).
        /// </summary>
        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                int number;
                // The text is taken from the ДоСр sub-field of the nested ВыручРеалПТ element
                // through With, then parsed with the same 0-on-failure rule.
                int.TryParse(_rOper.ВыручРеалПТ.With(s => s.ВыручРеалПТДоСр), out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 110 (ВыручРеалПТ, ВыручРеалПТПосСр).
        /// </summary>
        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get
            {
                int number;
                int.TryParse(_rOper.ВыручРеалПТ.With(s => s.ВыручРеалПТПосСр), out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 120 (СтоимРеалПТ, СтоимРеалПТДоСр).
        /// </summary>
        [InCameralCheckName("Строка120")]
        public int Строка120
        {
            get
            {
                int number;
                int.TryParse(_rOper.СтоимРеалПТ.With(s => s.СтоимРеалПТДоСр), out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 130 (СтоимРеалПТ, СтоимРеалПТПосСр).
        /// </summary>
        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            get
            {
                int number;
                int.TryParse(_rOper.СтоимРеалПТ.With(s => s.СтоимРеалПТПосСр), out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 140 (УбытРеалПТ, Убыт1Соот269).
        /// </summary>
        [InCameralCheckName("Строка140")]
        public int Строка140
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытРеалПТ.With(s => s.Убыт1Соот269), out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 150 (УбытРеалПТ, Убыт1Прев269).
        /// </summary>
        [InCameralCheckName("Строка150")]
        public int Строка150
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытРеалПТ.With(s => s.Убыт1Прев269), out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 160 (УбытРеалПТ, Убыт2РеалПТ).
        /// </summary>
        [InCameralCheckName("Строка160")]
        public int Строка160
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытРеалПТ.With(s => s.Убыт2РеалПТ), out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 170 (УбытРеалПТ, Убыт2ВнРасх).
        /// </summary>
        [InCameralCheckName("Строка170")]
        public int Строка170
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытРеалПТ.With(s => s.Убыт2ВнРасх), out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 180 (ВыручРеалТов).
        /// </summary>
        [InCameralCheckName("Строка180")]
        public int Строка180
        {
            get
            {
                int number;
                int.TryParse(_rOper.ВыручРеалТов, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 190 (РасхРеалТов).
        /// </summary>
        [InCameralCheckName("Строка190")]
        public int Строка190
        {
            get
            {
                int number;
                int.TryParse(_rOper.РасхРеалТов, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 200 (УбытОбОбсл).
        /// </summary>
        [InCameralCheckName("Строка200")]
        public int Строка200
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытОбОбсл, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 201 (УбытОбОбслНеобл).
        /// </summary>
        [InCameralCheckName("Строка201")]
        public int Строка201
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытОбОбслНеобл, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 210 (ДохДоговДУИ).
        /// </summary>
        [InCameralCheckName("Строка210")]
        public int Строка210
        {
            get
            {
                int number;
                int.TryParse(_rOper.ДохДоговДУИ, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 211 (ДохДоговДУИ_ВнР).
        /// </summary>
        [InCameralCheckName("Строка211")]
        public int Строка211
        {
            get
            {
                int number;
                int.TryParse(_rOper.ДохДоговДУИ_ВнР, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 220 (РасхДоговДУИ).
        /// </summary>
        [InCameralCheckName("Строка220")]
        public int Строка220
        {
            get
            {
                int number;
                int.TryParse(_rOper.РасхДоговДУИ, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 221 (РасхДоговДУИ_ВнР).
        /// </summary>
        [InCameralCheckName("Строка221")]
        public int Строка221
        {
            get
            {
                int number;
                int.TryParse(_rOper.РасхДоговДУИ_ВнР, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 230 (УбытДоговДУИ).
        /// </summary>
        [InCameralCheckName("Строка230")]
        public int Строка230
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытДоговДУИ, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 240 (ЦенаРеалПравЗУ).
        /// </summary>
        [InCameralCheckName("Строка240")]
        public int Строка240
        {
            get
            {
                int number;
                int.TryParse(_rOper.ЦенаРеалПравЗУ, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 250 (СумНевозмЗатрЗУ).
        /// </summary>
        [InCameralCheckName("Строка250")]
        public int Строка250
        {
            get
            {
                int number;
                int.TryParse(_rOper.СумНевозмЗатрЗУ, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 260 (УбытРеалЗУ).
        /// </summary>
        [InCameralCheckName("Строка260")]
        public int Строка260
        {
            get
            {
                int number;
                int.TryParse(_rOper.УбытРеалЗУ, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 340 (ВыручОп302Ит).
        /// </summary>
        [InCameralCheckName("Строка340")]
        public int Строка340
        {
            get
            {
                int number;
                // A total read as stored. It is not summed from other properties, so it can
                // disagree with them if the record does.
                int.TryParse(_rOper.ВыручОп302Ит, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 350 (РасхОп302Ит).
        /// </summary>
        [InCameralCheckName("Строка350")]
        public int Строка350
        {
            get
            {
                int number;
                int.TryParse(_rOper.РасхОп302Ит, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 360 (УбытОп302).
        /// </summary>
        [InCameralCheckName("Строка360")]
        public int Строка360
        {
            get
            {
                int number;
                // Like every int line here, a loss that cannot be parsed reads as 0, so a check on
                // this value cannot tell an unreadable amount from no loss.
                int.TryParse(_rOper.УбытОп302, out number);
                return number;
            }
        }
	}
}
