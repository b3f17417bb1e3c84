/*
 * Maps one ФайлДокументПрибыльНалДохСтав record onto a type code plus eight integer values, each
 * named by its InCameralCheckName attribute. Every getter reads the wrapped record at call time.
 * The type code falls back to an empty string on null, and each number is parsed by
 * Int32.TryParse, giving 0 for null, blank, fractional or out-of-range text. Because nothing is
 * copied at construction, each read reflects the record as it stands at that moment.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
    using System;
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;
    
    public class Лист04
    {
        /// <summary>
        /// Unlike the sibling sheet classes, this field is public and not readonly, so outside code
        /// can read it or swap in another record, and every getter follows the current value. A
        /// null here, whether set by the constructor or later, throws NullReferenceException on the
        /// next property read.
        /// </summary>
        public ФайлДокументПрибыльНалДохСтав _nStav;
        
        public Лист04(ФайлДокументПрибыльНалДохСтав nStav)
        {
            _nStav = nStav;
        }
        
        [InCameralCheckName("ВидДохода")]
        public String ВидДохода
        {
            get { return _nStav.ВидДоход ?? String.Empty; }
        }
        
        [InCameralCheckName("Строка010")]
        public Int32 Строка010
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_nStav.НалБаза, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка020")]
        public Int32 Строка020
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_nStav.ДохУмНалБаз, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка030")]
        public Int32 Строка030
        {
            get 
            { 
                Int32 result = 0;
                // Int32.TryParse with the default style accepts an optional sign and surrounding
                // spaces, so " -7 " gives -7, while "7,5" or "7.5" give 0.
                Int32.TryParse(_nStav.СтавНал, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка040")]
        public Int32 Строка040
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_nStav.НалИсчисл, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка050")]
        public Int32 Строка050
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_nStav.НалДивНеРФПред, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка060")]
        public Int32 Строка060
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_nStav.НалДивНеРФ, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка070")]
        public Int32 Строка070
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_nStav.НалНачислПред, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка080")]
        public Int32 Строка080
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_nStav.НалНачислПосл, out result);
                return result;
            }
        }
    }
}
