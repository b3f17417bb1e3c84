namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Read-only view over one parsed return section. Each property re-reads the wrapped object on
    /// every access, so values reflect its current state and nothing is cached.
    /// </summary>
    public class Лист02Приложение1
    {
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеал _dohReal;

        /// <summary>
        /// The argument is stored as given. Every getter dereferences it through With, so what
        /// happens when it is null depends on that extension.
        /// </summary>
        public Лист02Приложение1(ФайлДокументПрибыльРасчНалДохРеалВнеРеал dohReal)
        {
            _dohReal = dohReal;
        }

        [InCameralCheckName("ТипНалогоплательщика")]
        public string ТипНалогоплательщика
        {
            // A missing taxpayer type becomes an empty string, never null, so string comparisons
            // on this line need no null check.
            get { return _dohReal.ТипНП ?? string.Empty; }
        }

        /// <summary>
        /// The attribute carries the three-digit line code. Property names here vary between
        /// "Строка10" and "Строка020", so keep the attribute text in the padded form when adding or
        /// renaming lines.
        /// </summary>
        [InCameralCheckName("Строка010")]
        public int Строка10
        {
            get
            {
                var result = 0;
                // int.TryParse always overwrites result, and a failed parse sets it to 0. A null,
                // empty or non-integer string, a fractional amount such as "1500.50", or a value
                // above 2147483647 is therefore reported as 0, the same as a genuine zero. Every
                // numeric line below follows this pattern.
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалВс))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка011")]
        public int Строка11
        {
            get
            {
                var result = 0;
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалТовСоб))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка012")]
        public int Строка12
        {
            get
            {
                var result = 0;
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалТовПок))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка013")]
        public int Строка13
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалИмПрав))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка014")]
        public int Строка14
        {
            get { 
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалИмПроч))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка020")]
        public int Строка020
        {
            get 
            {
                int result = 0;
                // Lines 020–022 read the securities-sale block ВырРеалЦБ, not ВырРеал.
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалЦБ.With(x => x.ВырРеалЦБВс))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка021")]
        public int Строка021
        {
            get { 
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалЦБ.With(x => x.ОтклВырЦБМин))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка022")]
        public int Строка022
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалЦБ.With(x => x.ОтклВырЦБРасч))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка023")]
        public int Строка023
        {
            get { 
                int result = 0;
                // Lines 023, 030 and 040 read fields directly on ДохРеал, with no nested block.
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалПред)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалОпер32)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int result = 0;
                // The total is taken as filed and not recomputed from lines 010–030. A total that
                // does not match its parts is still passed through unchanged.
                int.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалИтог)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                int result = 0;
                // Lines 100–107 come from the separate non-operating income section ДохВнеРеал.
                // That section is read independently of ДохРеал, so either one can be absent while
                // the other still yields values.
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохВс)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка101")]
        public int Строка101
        {
            get
            {
                int result = 0;
                // A negative figure such as "-5" parses normally and is returned as −5.
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохПр)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка102")]
        public int Строка102
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохСт)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка103")]
        public int Строка103
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохБезв)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка104")]
        public int Строка104
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохИзл)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка105")]
        public int Строка105
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохВРасх)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка106")]
        public int Строка106
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохРынЦБДД)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка107")]
        public int Строка107
        {
            get
            {
                int result = 0;
                int.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохКор)), out result);
                return result;
            }
        }
    }
}
