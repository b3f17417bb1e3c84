/*
 * Wraps one ФайлДокументКнигаПродДЛ record and exposes selected fields of it as string properties,
 * each tagged with an InCameralCheckName attribute that carries the property's own name. Each
 * getter reads the wrapped record when called, so nothing is cached and later changes to the
 * record show through. A null field comes back as "0".
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_04_01
{
    public class Лист2 
    {
        /// <summary>
        /// Holds a reference, not a copy; the constructor stores it without a null check.
        /// </summary>
        private ФайлДокументКнигаПродДЛ _data;

        public Лист2(ФайлДокументКнигаПродДЛ data)
        {
           _data = data;
        }


        [InCameralCheckName("Строка020")]
        public string Строка020
        {
            // The ?? only replaces null: a null total reads as "0", while an empty or non-numeric
            // string passes through unchanged.
            get { return _data.ИтСтПродКПр18 ?? "0"; }
        }

        [InCameralCheckName("Строка030")]
        public string Строка030
        {
            get { return _data.ИтСтПродКПр10 ?? "0"; }
        }

        [InCameralCheckName("Строка040")]
        public string Строка040
        {
            get { return _data.ИтСтПродКПр0 ?? "0"; }
        }

        [InCameralCheckName("Строка050")]
        public string Строка050
        {
            get { return _data.СумНДСИтКПр18 ?? "0"; }
        }

        [InCameralCheckName("Строка060")]
        public string Строка060
        {
            get { return _data.СумНДСИтКПр10 ?? "0"; }
        }

        [InCameralCheckName("Строка070")]
        public string Строка070
        {
            get { return _data.ИтСтПродОсвКПр ?? "0"; }
        }

        /// <summary>
        /// The numbering jumps from 070 to 310, but these getters follow the same pattern: one
        /// source field each, with the same "0" fallback.
        /// </summary>
        [InCameralCheckName("Строка310")]
        public string Строка310
        {
            get { return _data.СтПродВсП1Р9_18 ?? "0"; }
        }

        [InCameralCheckName("Строка320")]
        public string Строка320
        {
            get { return _data.СтПродВсП1Р9_10 ?? "0"; }
        }

        [InCameralCheckName("Строка330")]
        public string Строка330
        {
            get { return _data.СтПродВсП1Р9_0 ?? "0"; }
        }

        [InCameralCheckName("Строка340")]
        public string Строка340
        {
            get { return _data.СумНДСВсП1Р9_18 ?? "0"; }
        }

        [InCameralCheckName("Строка350")]
        public string Строка350
        {
            get { return _data.СумНДСВсП1Р9_10 ?? "0"; }
        }
    }
}
