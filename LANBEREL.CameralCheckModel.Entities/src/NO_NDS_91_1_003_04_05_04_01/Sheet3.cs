/*
 * Wraps one ФайлДокументКнигаПродДЛКнПродДЛСтр record, presumably a single book row, and exposes
 * its fields as properties tagged with InCameralCheckName. The string getters turn null into "0".
 */
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_04_01
{
    public class Лист3 
    {
        private ФайлДокументКнигаПродДЛКнПродДЛСтр _data;

        public Лист3(ФайлДокументКнигаПродДЛКнПродДЛСтр data)
        {
           _data = data;
        }

        [InCameralCheckName("Строки090")]
        public List<string> Строки090
        {
            // Unlike the string properties, this has no fallback, so it can return null. It hands
            // back the record's own list, and edits to it change the wrapped data.
            get { return _data.КодВидОпер; }
        }

        [InCameralCheckName("Строка250")]
        public string Строка250
        {
            get { return _data.СтоимПродСФ18 ?? "0"; }
        }

        [InCameralCheckName("Строка260")]
        public string Строка260
        {
            get { return _data.СтоимПродСФ10 ?? "0"; }
        }

        [InCameralCheckName("Строка270")]
        public string Строка270
        {
            get { return _data.СтоимПродСФ0 ?? "0"; }
        }

        [InCameralCheckName("Строка280")]
        public string Строка280
        {
            get { return _data.СумНДССФ18 ?? "0"; }
        }

        [InCameralCheckName("Строка290")]
        public string Строка290
        {
            get { return _data.СумНДССФ10 ?? "0"; }
        }
    }
}
