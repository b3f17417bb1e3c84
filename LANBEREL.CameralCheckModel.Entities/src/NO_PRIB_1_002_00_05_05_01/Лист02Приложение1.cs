namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;

    public class Лист02Приложение1
    {
        /// <summary>
        /// The only state in the class. Getters read it at call time, so a change to the wrapped
        /// object after construction shows up on the next read.
        /// </summary>
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеал _dohReal;

        /// <summary>
        /// Stores the reference as given, without copying or checking it.
        /// </summary>
        public Лист02Приложение1(ФайлДокументПрибыльРасчНалДохРеалВнеРеал dohReal)
        {
            _dohReal = dohReal;
        }

        [InCameralCheckName("ТипНалогоплательщика")]
        public string ТипНалогоплательщика
        {
            // A missing type reads as an empty string, so callers comparing it get no null from
            // this property.
            get { return _dohReal.ТипНП ?? string.Empty; }
        }

        [InCameralCheckName("Строка010")]
        public long Строка10
        {
            get
            {
                long result = 0;
                // long.TryParse always overwrites result, and a failed parse sets it to 0. A null,
                // empty or non-integer string or a fractional amount such as "1500.50" is
                // therefore reported as 0, the same as a genuine zero. Every numeric line below
                // follows this pattern.
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалВс))), out result);
                // With the default integer style a sign and surrounding spaces are accepted.
                // "-1200" gives -1200 and " 250000 " gives 250000, but a grouped "1 000" fails and
                // becomes 0.
                return result;
            }
        }

        [InCameralCheckName("Строка011")]
        public long Строка11
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалТовСоб))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка012")]
        public long Строка12
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалТовПок))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка013")]
        public long Строка13
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалИмПрав))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка014")]
        public long Строка14
        {
            get { 
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеал.With(x => x.ВырРеалИмПроч))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка020")]
        public long Строка020
        {
            get 
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалЦБ.With(x => x.ВырРеалЦБВс))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка021")]
        public long Строка021
        {
            get { 
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалЦБ.With(x => x.ОтклВырЦБМин))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка022")]
        public long Строка022
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалЦБ.With(x => x.ОтклВырЦБРасч))), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка023")]
        public long Строка023
        {
            get { 
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалПред)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка030")]
        public long Строка030
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалОпер32)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка040")]
        public long Строка040
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал.With(r => r.ВырРеалИтог)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка100")]
        public long Строка100
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохВс)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка101")]
        public long Строка101
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохПр)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка102")]
        public long Строка102
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохСт)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка103")]
        public long Строка103
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохБезв)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка104")]
        public long Строка104
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохИзл)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка105")]
        public long Строка105
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохВРасх)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка106")]
        public long Строка106
        {
            get
            {
                long result = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохРынЦБДД)), out result);
                return result;
            }
        }

        [InCameralCheckName("Строка107")]
        public long Строка107
        {
            get
            {
                long result = 0;
                // The last line follows the same read-and-parse pattern. Adding a line means a new
                // property with its own attribute name and path, since nothing enumerates the
                // fields automatically here.
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал.With(r => r.ВнеРеалДохКор)), out result);
                return result;
            }
        }
    }
}
