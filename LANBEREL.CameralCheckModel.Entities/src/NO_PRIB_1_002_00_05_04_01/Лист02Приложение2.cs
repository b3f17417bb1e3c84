/*
 * Wraps one parsed declaration section, held in _real, and exposes its fields as numbered rows,
 * each tagged with an InCameralCheckName attribute whose string matches the property name. Every
 * numeric row follows a chain of With calls from _real down to a text field and converts it with
 * int.TryParse. Any text that is not a valid 32-bit integer therefore reads as 0 instead of
 * throwing. The two text rows return an empty string in place of null. Nothing is cached: every
 * getter reads _real again, so values follow the wrapped object's current state. Rows are grouped
 * by source: РасхРеал for 010 to 130, СумАморт for 131 to 135, РасхВнеРеал for 200 to 206 and
 * УбытПриравн for 300 to 302.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
/// <summary>
/// Read-only view: no property has a setter, so nothing in this class can change the wrapped
/// section.
/// </summary>
public class Лист02Приложение2
    {
        #region Поля

        /// <summary>
        /// The only state; the constructor sets it and the class never assigns it again, while
        /// every property getter reads through it.
        /// </summary>
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеал _real;
        #endregion

        /// <summary>
        /// Stores the section for later; no field is read here, and all reading happens lazily
        /// inside the property getters.
        /// </summary>
        public Лист02Приложение2(ФайлДокументПрибыльРасчНалРасхРеалВнеРеал real)
        {
            _real = real;
        }

        #region Свойства
        
        /// <summary>
        /// Unlike the numeric rows, this reads a top-level field of _real directly, with no With
        /// chain; a missing value becomes an empty string, so callers never see null.
        /// </summary>
        [InCameralCheckName("ТипНалогоплательщика")]
        public string ТипНалогоплательщика { get { return _real.ТипНП ?? string.Empty; } }

        [InCameralCheckName("Строка010")]
        public int Строка010
        {
            get
            {
                // lvalue needs no initial value because TryParse always assigns its out parameter,
                // setting it to 0 on failure.
                int lvalue;
                // Parses with the current culture and integer style: "42" gives 42 and "-7" gives
                // -7. Null, "", "12.5", "1 000" and "2147483648" all make TryParse return false
                // and leave 0. The bool result is ignored, so a missing field and a literal "0"
                // read the same.
                int.TryParse(_real.РасхРеал.With(r => r.ПрямРасхРеал), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка020")]
        public int Строка020
        {
            get
            {
                int lvalue;
                // Two levels deep: ПрямРасхТорг is taken from РасхРеал, then ПрямРасхТоргВс from
                // that; the parse rules of Строка010 apply to the final text.
                int.TryParse(_real.РасхРеал.With(r => r.ПрямРасхТорг).With(p => p.ПрямРасхТоргВс), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int lvalue;
                // Shares the ПрямРасхТорг step with Строка020, but each getter walks the whole
                // chain again from _real.
                int.TryParse(_real.РасхРеал.With(r => r.ПрямРасхТорг).With(p => p.РеалПокТов), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int lvalue;
                // Rows 040 to 055 all read fields of the КосвРасх sub-object of РасхРеал. A value
                // above int.MaxValue, such as "3000000000", does not parse and reads as 0.
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.КосвРасхВс), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка041")]
        public int Строка041
        {
            get
            {
                int lvalue;
                // Each row is parsed on its own; no getter in this class checks that rows 041 to
                // 055 add up to 040.
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.Налоги), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка042")]
        public int Строка042
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхКапВл10), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка043")]
        public int Строка043
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхКапВл30), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка045")]
        public int Строка045
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхТрудИнв), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка046")]
        public int Строка046
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхОргИнв), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка047")]
        public int Строка047
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхЗемУчВс), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка048")]
        public int Строка048
        {
            get
            {
                int lvalue;
                // The row numbers skip 044, and also 056 to 058 between 055 and 059; only the
                // numbers declared here exist as properties.
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхЗемУчСрокНП), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка049")]
        public int Строка049
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхЗемУч30пр), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхЗемУчСрокРас), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка051")]
        public int Строка051
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.РасхЗемУчСрокАр), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка052")]
        public int Строка052
        {
            get
            {
                int lvalue;
                // Each access repeats the full With chain and a fresh parse, so reading a row
                // twice walks it twice but always reflects current data.
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.НИОКР), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка053")]
        public int Строка053
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.НИОКРнеПолРез), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка054")]
        public int Строка054
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.НИОКРПер), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка055")]
        public int Строка055
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.КосвРасх).With(p => p.НИОКРПерНеРез), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка059")]
        public int Строка059
        {
            get
            {
                int lvalue;
                // Rows 059 to 130 read fields that sit directly on РасхРеал, one With step deep.
                int.TryParse(_real.РасхРеал.With(r => r.РеалИмущПрав), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.ПриобрРеалИмущ), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка061")]
        public int Строка061
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.АктивРеалПред), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int lvalue;
                // The field is text, and this getter, like every numeric one, converts it at read
                // time rather than storing an int.
                int.TryParse(_real.РасхРеал.With(r => r.ПриобРеалЦБ), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка071")]
        public int Строка071
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.СумОтклЦен), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get
            {
                int lvalue;
                // A negative text value such as "-1500" parses as -1500; the sign is kept and not
                // clamped.
                int.TryParse(_real.РасхРеал.With(r => r.РасхОпер32), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.УбытПрошОбсл), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.УбытРеалАмИм), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.УбытРеалЗемУч), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка120")]
        public int Строка120
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхРеал.With(r => r.НадбПокПред), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            get
            {
                int lvalue;
                // Read as its own field and not computed from rows 010 to 120; the getter adds
                // nothing up.
                int.TryParse(_real.РасхРеал.With(r => r.РасхПризнИтого), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка131")]
        public int Строка131
        {
            get
            {
                int lvalue;
                // Rows 131 to 134 switch to the СумАморт sub-object of _real, a sibling of
                // РасхРеал.
                int.TryParse(_real.СумАморт.With(r => r.СумАмортПерЛ), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка132")]
        public int Строка132
        {
            get
            {
                int lvalue;
                int.TryParse(_real.СумАморт.With(r => r.СумАмортПерНмАЛ), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка133")]
        public int Строка133
        {
            get
            {
                int lvalue;
                // The integer style allows no thousands separators, so "1,250" fails to parse and
                // reads as 0.
                int.TryParse(_real.СумАморт.With(r => r.СумАмортПерН), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка134")]
        public int Строка134
        {
            get
            {
                int lvalue;
                int.TryParse(_real.СумАморт.With(r => r.СумАмортПерНмАН), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка135")]
        public string Строка135 { get { return _real.СумАморт.With(r => r.МетодНачАморт) ?? string.Empty; } }

        [InCameralCheckName("Строка200")]
        public int Строка200
        {
            get
            {
                int lvalue;
                // Rows 200 to 206 read from РасхВнеРеал. Fractional text such as "100.50" is
                // rejected by int.TryParse and reads as 0, not 100.
                int.TryParse(_real.РасхВнеРеал.With(r => r.РасхВнеРеалВс), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка201")]
        public int Строка201
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхВнеРеал.With(r => r.РасхВнереалПрДО), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка202")]
        public int Строка202
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхВнеРеал.With(r => r.РасхВнереалРзрв), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка203")]
        public int Строка203
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхВнеРеал.With(r => r.УбытРеалПравТр), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка204")]
        public int Строка204
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхВнеРеал.With(r => r.РасхЛиквОС), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка205")]
        public int Строка205
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхВнеРеал.With(r => r.РасхШтраф), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка206")]
        public int Строка206
        {
            get
            {
                int lvalue;
                int.TryParse(_real.РасхВнеРеал.With(r => r.РасхРынЦБДД), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка300")]
        public int Строка300
        {
            get
            {
                int lvalue;
                // Rows 300 to 302 read from УбытПриравн, the last sub-object used, under the same
                // parse rules.
                int.TryParse(_real.УбытПриравн.With(r => r.УбытПриравнВс), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка301")]
        public int Строка301
        {
            get
            {
                int lvalue;
                int.TryParse(_real.УбытПриравн.With(r => r.УбытПрошПер), out lvalue);
                return lvalue;
            }
        }

        [InCameralCheckName("Строка302")]
        public int Строка302
        {
            get
            {
                int lvalue;
                // As with every numeric row, a blank field yields 0, so callers cannot tell an
                // empty field from a reported zero.
                int.TryParse(_real.УбытПриравн.With(r => r.СумБезнадДолг), out lvalue);
                return lvalue;
            }
        }

        #endregion
    }
}
