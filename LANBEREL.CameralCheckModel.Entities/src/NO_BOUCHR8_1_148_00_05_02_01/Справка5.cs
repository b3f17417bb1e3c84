/*
 * Maps codes 211 to 230 of a ФайлДокументБалансСпрИмущОбЗС root. It covers the parts of
 * ОснСр3000Экспл, whose total is Справка4.Код210, then МатЦенЦСнаб and ПериодИзд. As in the other
 * Справка classes, null account numbers become "0" and single nodes become СпрТ through With.
 * Repeated nodes become a freshly built List<СпрВпТ> on every access.
 */
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    public class Справка5
    {
        /// <summary>
        /// Root every getter reads from; only the constructor sets it.
        /// </summary>
        private ФайлДокументБалансСпрИмущОбЗС _spr5;
        public Справка5(ФайлДокументБалансСпрИмущОбЗС spr5)
        {
            _spr5 = spr5;
        }

        [InCameralCheckName("Код211")]
        public СпрТ Код211
        {
            get
            {
                return _spr5.ОснСр3000Экспл.ОсЦенДИмущ.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код212")]
        public СпрТ Код212
        {
            get
            {
                return _spr5.ОснСр3000Экспл.ИнДИмущ.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код212Доп")]
        public List<СпрВпТ> Код212Доп
        {
            get
            {
                // Lists every ВПокОС3000Э item of ОснСр3000Экспл as СпрВпТ, in source order. A
                // null collection makes Select throw ArgumentNullException.
                return _spr5.ОснСр3000Экспл.ВПокОС3000Э.Select(s => new СпрВпТ(s)).ToList();
            }
        }

        [InCameralCheckName("НКод220")]
        public string НКод220
        {
            get
            {
                return _spr5.МатЦенЦСнаб.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код220")]
        public СпрТ Код220
        {
            get
            {
                // Codes 220 to 225 read one МатЦенЦСнаб node: Всего feeds 220, and ОснСредств,
                // ОсЦенДИмущОС, МатЗапас and ОсЦенДИмущМЗ feed 221, 222, 224 and 225. This follows
                // the same code pattern as 050 to 055 in Справка1.
                return _spr5.МатЦенЦСнаб.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код221")]
        public СпрТ Код221
        {
            get
            {
                return _spr5.МатЦенЦСнаб.ОснСредств.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код222")]
        public СпрТ Код222
        {
            get
            {
                return _spr5.МатЦенЦСнаб.ОсЦенДИмущОС.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код224")]
        public СпрТ Код224
        {
            get
            {
                return _spr5.МатЦенЦСнаб.МатЗапас.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код225")]
        public СпрТ Код225
        {
            get
            {
                return _spr5.МатЦенЦСнаб.ОсЦенДИмущМЗ.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код220Доп")]
        public List<СпрВпТ> Код220Доп
        {
            get
            {
                return _spr5.МатЦенЦСнаб.ВПокМатЦенЦС.Select(s => new СпрВпТ(s)).ToList();
            }
        }

        [InCameralCheckName("НКод230")]
        public string НКод230
        {
            get
            {
                // A null НомСчет yields "0", but a null ПериодИзд throws before the fallback is
                // reached.
                return _spr5.ПериодИзд.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код230")]
        public СпрТ Код230
        {
            get
            {
                return _spr5.ПериодИзд.Всего.With(s => new СпрТ(s));
            }
        }
    }
}
