using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
    public class Лист02
    {
        /// <summary>
        /// The only state of the class: every property reads from it, and it is assigned only in
        /// the constructor.
        /// </summary>
        private ФайлДокументПрибыльРасчНал _rNal;

        /// <summary>
        /// No null check is made here, so a null argument is not caught at construction; it
        /// surfaces as a NullReferenceException on the first property read.
        /// </summary>
        public Лист02(ФайлДокументПрибыльРасчНал rNal)
        {
            _rNal = rNal;
        }

        [InCameralCheckName("ТипНалогоплательщика")]
        public string ТипНалогоплательщика
        {
            // A missing type comes back as an empty string rather than null, so callers can
            // compare or concatenate the result without testing for null.
            get { return _rNal.ТипНП ?? string.Empty; }
        }

        [InCameralCheckName("Строка010")]
        public long Строка010
        {
            get
            {
                long result = 0;
                // TryParse sets result to 0 whenever it fails, so null, empty, fractional text
                // such as "12.5", or a value outside the Int64 range all read as 0 and are
                // indistinguishable from a reported zero. It parses with the current culture and
                // accepts a leading minus sign, so a loss such as "-1500" reads as -1500.
                long.TryParse(_rNal.ДохРеал, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка020")]
        public long Строка020
        {
            get
            {
                long result = 0;
                // Follows the same rules as Строка010: a failed parse reads as 0, and the long
                // type keeps amounts beyond the Int32 range intact.
                long.TryParse(_rNal.ДохВнереал, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int result = 0;
                // From this row on the result is an int. Text that fits Int64 but not Int32, for
                // example "3000000000", fails to parse and reads as 0. The same text in Строка010
                // or Строка020 would read as 3000000000. Negative values parse here just as they
                // do for the long rows.
                int.TryParse(_rNal.РасхУмРеал, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.РасхВнереал, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int result = 0;
                // Each row parses on its own, and none reports whether its source text was valid.
                // A row that silently read 0 from bad text still takes part in any arithmetic a
                // caller does across rows.
                int.TryParse(_rNal.Убытки, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.ПрибУб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.ДохИсклПриб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.ПрибБРСт0, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.СумЛьгот, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалБаза, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.УбытУмНБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка120")]
        public int Строка120
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалБазаИсч, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалБазаИсчСуб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка140")]
        public double Строка140
        {
            // Unlike the integer rows, this rate is parsed with XmlConvert, which ignores the
            // current culture and expects a point as the decimal separator. So "20" gives 20.0 and
            // "13.5" gives 13.5, but "13,5" throws a FormatException instead of falling back to 0.
            // Only null is mapped to 0, through the "0" fallback.
            get { return XmlConvert.ToDouble(_rNal.СтавНалВсего ?? "0"); }
        }

        [InCameralCheckName("Строка150")]
        public double Строка150
        {
            // The XmlConvert rule applies to Строка150, Строка160 and Строка170 as well. A
            // malformed rate makes the getter throw, whereas a malformed integer row quietly reads
            // 0. A caller reading every row should be ready for an exception from these four rows
            // only.
            get { return XmlConvert.ToDouble(_rNal.СтавНалФБ ?? "0"); }
        }

        [InCameralCheckName("Строка160")]
        public double Строка160
        {
            get { return XmlConvert.ToDouble(_rNal.СтавНалСуб ?? "0"); }
        }

        [InCameralCheckName("Строка170")]
        public double Строка170
        {
            get { return XmlConvert.ToDouble(_rNal.СтавНалСуб284 ?? "0"); }
        }

        [InCameralCheckName("Строка180")]
        public int Строка180
        {
            get
            {
                int result = 0;
                // Строка180 through Строка340 repeat the int TryParse pattern of Строка030. Each
                // is limited to the Int32 range and defaults to 0 when its source field is null or
                // not an integer.
                int.TryParse(_rNal.НалИсчисл, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка190")]
        public int Строка190
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалИсчислФБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка200")]
        public int Строка200
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалИсчислСуб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка210")]
        public int Строка210
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвНачисл, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка220")]
        public int Строка220
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвНачислФБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка230")]
        public int Строка230
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвНачислСуб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка240")]
        public int Строка240
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалВыпл311, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка250")]
        public int Строка250
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалВыпл311ФБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка260")]
        public int Строка260
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалВыпл311Суб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка270")]
        public int Строка270
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалДоплФБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка271")]
        public int Строка271
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалДоплСуб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка280")]
        public int Строка280
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалУменФБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка281")]
        public int Строка281
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.НалУменСуб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка290")]
        public int Строка290
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвПлатМес, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка300")]
        public int Строка300
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвПлатМесФБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка310")]
        public int Строка310
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвПлатМесСуб, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка320")]
        public int Строка320
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвПлатУпл1Кв, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка330")]
        public int Строка330
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвПлатУпл1КвФБ, out result);
                return result;
            }
        }

        [InCameralCheckName("Строка340")]
        public int Строка340
        {
            get
            {
                int result = 0;
                int.TryParse(_rNal.АвПлатУпл1КвСуб, out result);
                return result;
            }
        }

        [InCameralCheckName("Приложение1")]
        public Лист02Приложение1 Приложение1
        {
            // A new wrapper is built on every read, so two reads return different instances. A
            // missing source part yields null rather than an empty wrapper, and callers must check
            // for it; the same holds for Приложение2, Приложение3 and Приложение4.
            get { return _rNal.ДохРеалВнеРеал == null ? null : new Лист02Приложение1(_rNal.ДохРеалВнеРеал); }
        }

        [InCameralCheckName("Приложение2")]
        public Лист02Приложение2 Приложение2
        {
            get { return _rNal.РасхРеалВнеРеал == null ? null : new Лист02Приложение2(_rNal.РасхРеалВнеРеал); }
        }

        [InCameralCheckName("Приложение3")]
        public Лист02Приложение3 Приложение3
        {
            get { return _rNal.РасчРасхОпер == null ? null : new Лист02Приложение3(_rNal.РасчРасхОпер); }
        }

        [InCameralCheckName("Приложение4")]
        public Лист02Приложение4 Приложение4
        {
            get { return _rNal.УбытУменНБ == null ? null : new Лист02Приложение4(_rNal.УбытУменНБ); }
        }

        /// <summary>
        /// Both the attribute text and the property name are spelled Приложения5, plural, while the
        /// list-returning Приложение6 below uses the singular form. Lookups by attribute text must
        /// use these exact spellings.
        /// </summary>
        [InCameralCheckName("Приложения5")]
        public List<Лист02Приложение5> Приложения5
        {
            // Unlike Приложение1 to Приложение4, there is no null test here. Enumerable.Select
            // throws ArgumentNullException when РаспрНалСубРФ is null, so the source collection
            // must be present; an empty one yields an empty list. ToList builds a fresh list on
            // each read, so adding to or removing from the result leaves the source unchanged.
            get { return _rNal.РаспрНалСубРФ.Select(s => new Лист02Приложение5(s)).ToList(); }
        }

        [InCameralCheckName("Приложение6")]
        public List<Лист02Приложение6> Приложение6
        {
            // Works like Приложения5 for РасчНалГруп: elements are wrapped in source order, an
            // empty source gives an empty list, and a null source throws.
            get { return _rNal.РасчНалГруп.Select(r => new Лист02Приложение6(r)).ToList(); }
        }
    }
}
