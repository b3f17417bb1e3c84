/*
 * Wraps one ФайлДокументПрибыльНалУдНАНалДохЦБ record and exposes its type code and five numeric
 * fields under their InCameralCheckName names, reading the source on every access. The text field
 * maps null to an empty string. Each number is parsed with Int32.TryParse, so bad or missing text
 * reads as 0.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
    using System;
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;
    
    public class Лист03РазделБ
    {
        /// <summary>
        /// There is no null check, so a null record fails with NullReferenceException when a
        /// property is first read.
        /// </summary>
        private ФайлДокументПрибыльНалУдНАНалДохЦБ _dohCb;
        
        public Лист03РазделБ(ФайлДокументПрибыльНалУдНАНалДохЦБ dohCb)
        {
            _dohCb = dohCb;
        }
        
        [InCameralCheckName("ВидДохода")]
        public String ВидДохода
        {
            get { return _dohCb.ВидДоход ?? String.Empty; }
        }
        
        [InCameralCheckName("Строка010")]
        public Int32 Строка010
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohCb.НалБаза, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка020")]
        public Int32 Строка020
        {
            get 
            { 
                Int32 result = 0;
                // Like every field here, this goes through the integer parse, so a fractional text
                // such as "13.5" reads as 0, not 13.
                Int32.TryParse(_dohCb.СтавНал, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка030")]
        public Int32 Строка030
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohCb.НалИсчисл, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка040")]
        public Int32 Строка040
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohCb.НалНачислПред, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка050")]
        public Int32 Строка050
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_dohCb.НалНачислПосл, out result);
                return result;
            }
        }
    }
}
