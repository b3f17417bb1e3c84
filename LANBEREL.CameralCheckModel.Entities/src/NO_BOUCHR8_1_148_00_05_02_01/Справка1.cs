/*
 * Exposes codes 030, 040 and 050 of a ФайлДокументБалансСпрИмущОбЗС root as flat properties. Each
 * property carries an InCameralCheckName tag with the same string as its own name. Nothing is
 * cached: every getter reads the stored root again on each access. A null account number falls
 * back to "0". A single node goes through With into a new СпрТ. A repeated node becomes a fresh
 * List<СпрВпТ>. Справка2 to Справка5 follow the same pattern over other sections of the same root
 * type.
 */
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    public class Справка1
    {
        /// <summary>
        /// Root that all the getters read from; only the constructor sets it.
        /// </summary>
        private ФайлДокументБалансСпрИмущОбЗС _spr1;
        public Справка1(ФайлДокументБалансСпрИмущОбЗС spr1)
        {
            _spr1 = spr1;
        }

        [InCameralCheckName("НКод030")]
        public string НКод030
        {
            get
            {
                // The ?? guards only the leaf: a null НомСчет becomes "0", but a null БланкСтрОтч
                // throws NullReferenceException before the fallback is reached.
                return _spr1.БланкСтрОтч.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код030")]
        public СпрТ Код030
        {
            get
            {
                return _spr1.БланкСтрОтч.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код30Доп")]
        public List<СпрВпТ> Код30Доп
        {
            get
            {
                // Select keeps source order and count, so three ВПокБлСтрОтч items give three
                // СпрВпТ and an empty source gives an empty list. A null collection makes Select
                // throw ArgumentNullException.
                return _spr1.БланкСтрОтч.ВПокБлСтрОтч.Select(s => new СпрВпТ(s)).ToList();
            }
        }

        [InCameralCheckName("НКод040")]
        public string НКод040
        {
            get
            {
                return _spr1.ДолгНД.НомСчетЗаб ?? "0";
            }
        }

        [InCameralCheckName("Код040")]
        public СпрТ Код040
        {
            get
            {
                return _spr1.ДолгНД.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код40Доп")]
        public List<СпрВпТ> Код40Доп
        {
            get
            {
                return _spr1.ДолгНД.ВПокДолгНД.Select(s => new СпрВпТ(s)).ToList();
            }
        }

        [InCameralCheckName("НКод050")]
        public string НКод050
        {
            get
            {
                return _spr1.МатЦенОплЦС.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код050")]
        public СпрТ Код050
        {
            get
            {
                return _spr1.МатЦенОплЦС.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код051")]
        public СпрТ Код051
        {
            get
            {
                // Codes 050 to 055 all read one МатЦенОплЦС node: Всего feeds 050, and ОснСредств,
                // ЦенДвИмущОС, МатЗапас and ЦенДвИмущМЗ feed 051, 052, 054 and 055.
                return _spr1.МатЦенОплЦС.ОснСредств.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код052")]
        public СпрТ Код052
        {
            get
            {
                return _spr1.МатЦенОплЦС.ЦенДвИмущОС.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код054")]
        public СпрТ Код054
        {
            get
            {
                return _spr1.МатЦенОплЦС.МатЗапас.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код055")]
        public СпрТ Код055
        {
            get
            {
                return _spr1.МатЦенОплЦС.ЦенДвИмущМЗ.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код50Доп")]
        public List<СпрВпТ> Код50Доп
        {
            get
            {
                return _spr1.МатЦенОплЦС.ВПокМатЦенОЦС.Select(s => new СпрВпТ(s)).ToList();
            }
        }
    }
}
