/*
 * Presents one dividend-tax record from the parsed declaration as a flat set of named values for
 * cameral checking: each property reads one field of the wrapped source object when it is read,
 * either directly or from one of four nested groups. Text fields come back with null turned into
 * an empty string. Numeric fields are parsed with Int32.TryParse, so any missing, non-integer or
 * out-of-range text becomes 0. Nothing is cached, so later changes to the source show up on the
 * next read. Each property carries an InCameralCheckName attribute whose argument equals the
 * property name.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
    using System;
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;
    
    public class Лист03РазделА
    {
        /// <summary>
        /// Set once by the constructor and only read afterwards. No null check is made, so a null
        /// source throws NullReferenceException on the first property read rather than at
        /// construction.
        /// </summary>
        private ФайлДокументПрибыльНалУдНАНалДохДив _dohDiv;
        
        public Лист03РазделА(ФайлДокументПрибыльНалУдНАНалДохДив dohDiv)
        {
            _dohDiv = dohDiv;
        }
        
        [InCameralCheckName("ВидДивидентов")]
        public String ВидДивидентов
        {
            // Never returns null: a null field becomes String.Empty, so callers can compare or
            // measure the result without a null check.
            get { return _dohDiv.ВидДив ?? String.Empty; }
        }
        
        [InCameralCheckName("Период")]
        public String Период
        {
            get { return _dohDiv.НалПер ?? String.Empty; }
        }
        
        [InCameralCheckName("ОтчетныйГод")]
        public Int32 ОтчетныйГод
        {
            get 
            { 
                // TryParse itself writes 0 to result when parsing fails, so the initial value and
                // the failure value agree. With the default integer style, " 120 " gives 120 and
                // "-5" gives -5, but "12.5", "1 000" or "2147483648" give 0. A null field also
                // gives 0.
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ОтчетГод, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка010")]
        public Int32 Строка010
        {
            get 
            { 
                // A genuine "0" and an absent or unparsable field both yield 0, so checks built on
                // this value cannot tell them apart.
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивВсего, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка020")]
        public Int32 Строка020
        {
            get 
            { 
                Int32 result = 0;
                // Строка020 through Строка034 come from the ДивИОФЛНеРез group and are reached
                // through the With extension. Whatever With hands to TryParse, a null or
                // non-numeric result is read as 0.
                Int32.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИнОрг), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка030")]
        public Int32 Строка030
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивФЛНеРез), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка031")]
        public Int32 Строка031
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсч0), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка032")]
        public Int32 Строка032
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсч5), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка033")]
        public Int32 Строка033
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсч10), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка034")]
        public Int32 Строка034
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсчСв10), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка040")]
        public Int32 Строка040
        {
            get 
            { 
                Int32 result = 0;
                // Строка040 through Строка044 read from the ДивРА group instead, using the same
                // With-then-parse pattern.
                Int32.TryParse(_dohDiv.ДивРА.With(s => s.ДивРАВс), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка041")]
        public Int32 Строка041
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивРА.With(s => s.ДивРО9), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка042")]
        public Int32 Строка042
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивРА.With(s => s.ДивРО0), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка043")]
        public Int32 Строка043
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивРА.With(s => s.ДивФЛРез), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка044")]
        public Int32 Строка044
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивРА.With(s => s.ДивНеНП), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка070")]
        public Int32 Строка070
        {
            get 
            { 
                Int32 result = 0;
                // Строка070 and Строка071 read the ДивНА group the same way.
                Int32.TryParse(_dohDiv.ДивНА.With(s => s.ДивНАдоРас), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка071")]
        public Int32 Строка071
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивНА.With(s => s.ДивНАдоРас0), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка090")]
        public Int32 Строка090
        {
            get 
            { 
                Int32 result = 0;
                // Строка090 to Строка092 take their values from the ДивНал group. A value beyond
                // Int32 range parses as 0 rather than being clamped.
                Int32.TryParse(_dohDiv.ДивНал.With(s => s.ДивНалВс), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка091")]
        public Int32 Строка091
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивНал.With(s => s.ДивНал9), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка092")]
        public Int32 Строка092
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.ДивНал.With(s => s.ДивНал0), out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка100")]
        public Int32 Строка100
        {
            get 
            { 
                Int32 result = 0;
                // The last three values come straight from top-level fields of the source again,
                // with no nested group in between.
                Int32.TryParse(_dohDiv.НалИсчисл, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка110")]
        public Int32 Строка110
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.НалДивПред, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка120")]
        public Int32 Строка120
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohDiv.НалДивПосл, out result);
                return result;
            }
        }
    }
}
