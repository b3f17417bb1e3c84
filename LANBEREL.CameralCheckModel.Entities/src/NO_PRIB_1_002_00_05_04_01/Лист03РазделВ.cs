/*
 * Exposes two numeric fields of one ФайлДокументПрибыльНалУдНАРеестрСумДив entry as Строка060 and
 * Строка070. Each is parsed on read with Int32.TryParse, so null, non-integer or out-of-range text
 * gives 0.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
    using System;
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;
    
    public class Лист03РазделВ
    {
        private ФайлДокументПрибыльНалУдНАРеестрСумДив _sumDiv;
        
        public Лист03РазделВ(ФайлДокументПрибыльНалУдНАРеестрСумДив sumDiv)
        {
            _sumDiv = sumDiv;
        }
        
        [InCameralCheckName("Строка060")]
        public Int32 Строка060
        {
            get 
            { 
                Int32 result = 0;
                // For example, text "250" gives 250, while "250.00" fails to parse and gives 0.
                Int32.TryParse(_sumDiv.СумДив, out result);
                return result;
            }
        }
        
        [InCameralCheckName("Строка070")]
        public Int32 Строка070
        {
            get 
            { 
                Int32 result = 0;
                Int32.TryParse(_sumDiv.СумНал, out result);
                return result;
            }
        }
    }
}
