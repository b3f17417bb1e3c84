/*
 * Turns one ФайлДокументПрибыльНалБазОпОсоб record into an operation code and eleven integer
 * values keyed by their InCameralCheckName attributes. Each getter reads the wrapped record when
 * called: it replaces a null code with an empty string and parses every number with
 * Int32.TryParse, so anything that is not a whole number in Int32 range reads as 0. The class
 * keeps no state beyond the reference passed to the constructor, so the order in which properties
 * are read does not matter.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
    using System;
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;
    
    public class Лист05
    {
        /// <summary>
        /// Assigned only by the constructor. There is no null check, so a null record fails on
        /// first property access, not at construction.
        /// </summary>
        private ФайлДокументПрибыльНалБазОпОсоб _opOsob;
        
        public Лист05(ФайлДокументПрибыльНалБазОпОсоб opOsob)
        {
            _opOsob = opOsob;
        }
        
        [InCameralCheckName("ВидОперации")]
        public String ВидОперации
        {
            // Never null, so callers can match the code as a string without guarding.
            get { return _opOsob.ВидОпер ?? String.Empty; }
        }
        
        [InCameralCheckName("Строка010")]
        public Int32 Строка010
        {
            get 
            { 
                Int32 result = 0;
                // A genuine zero and an empty or malformed field both produce 0, here and in every
                // getter below, so downstream comparisons treat them alike.
                Int32.TryParse(_opOsob.ДохВыбытПогаш, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка020")]
        public Int32 Строка020
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.СумОтклМинЦ, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка030")]
        public Int32 Строка030
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.РасхПриобРеал, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка031")]
        public Int32 Строка031
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.СумОтклМаксЦ, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка040")]
        public Int32 Строка040
        {
            get 
            { 
                Int32 result = 0;
                // Signed text is accepted, so "-3400" gives -3400: a negative amount survives
                // parsing rather than being turned into 0.
                Int32.TryParse(_opOsob.Прибыль, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка050")]
        public Int32 Строка050
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.КорПриб, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка060")]
        public Int32 Строка060
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.НалБазаБезУбПред, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка070")]
        public Int32 Строка070
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.СумУбытПред, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка080")]
        public Int32 Строка080
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.СумУбытУменНБ, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка090")]
        public Int32 Строка090
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.СумНеучУбытПер, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка091")]
        public Int32 Строка091
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_opOsob.СумУбытЗСДо2010, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка100")]
        public Int32 Строка100
        {
            get 
            { 
                Int32 result = 0;
                // Values larger than 2147483647, such as "3000000000", overflow Int32 and TryParse
                // returns false, so the getter reports 0 rather than a truncated amount.
                Int32.TryParse(_opOsob.НалБаза, out result);
                return result;
            }
        }
    }
}
