/*
 * Maps codes 171 to 210 of a ФайлДокументБалансСпрИмущОбЗС root. It picks up ПостДССчетУчр where
 * Справка3.Код170 mapped its total, then covers ВыбДССчетУчр, ДолгНеКред and ОснСр3000Экспл.
 * Account numbers fall back to "0" when null, and single values go through With into СпрТ.
 * ВПокДолгНКр becomes a new List<СпрВпТ> on each read. Справка5 continues with the parts of
 * ОснСр3000Экспл.
 */
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    public class Справка4
    {
        private ФайлДокументБалансСпрИмущОбЗС _spr4;
        public Справка4(ФайлДокументБалансСпрИмущОбЗС spr4)
        {
            _spr4 = spr4;
        }

        [InCameralCheckName("Код171")]
        public СпрТ Код171
        {
            get
            {
                // Доходы, Расходы and ИстФинДефСр are parts of the node whose Всего is
                // Справка3.Код170.
                return _spr4.ПостДССчетУчр.Доходы.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код172")]
        public СпрТ Код172
        {
            get
            {
                return _spr4.ПостДССчетУчр.Расходы.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код173")]
        public СпрТ Код173
        {
            get
            {
                return _spr4.ПостДССчетУчр.ИстФинДефСр.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("НКод180")]
        public string НКод180
        {
            get
            {
                return _spr4.ВыбДССчетУчр.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код180")]
        public СпрТ Код180
        {
            get
            {
                // ВыбДССчетУчр has Всего, Расходы and ИстФинДефСр mapped; unlike ПостДССчетУчр, it
                // has no Доходы property here.
                return _spr4.ВыбДССчетУчр.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код181")]
        public СпрТ Код181
        {
            get
            {
                return _spr4.ВыбДССчетУчр.Расходы.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код182")]
        public СпрТ Код182
        {
            get
            {
                return _spr4.ВыбДССчетУчр.ИстФинДефСр.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("НКод200")]
        public string НКод200
        {
            get
            {
                return _spr4.ДолгНеКред.НомСчетЗаб ?? "0";
            }
        }

        [InCameralCheckName("Код200")]
        public СпрТ Код200
        {
            get
            {
                return _spr4.ДолгНеКред.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код200Доп")]
        public List<СпрВпТ> Код200Доп
        {
            get
            {
                // Source order and count are kept: two ВПокДолгНКр entries become two СпрВпТ, and
                // an empty source yields an empty list.
                return _spr4.ДолгНеКред.ВПокДолгНКр.Select(s => new СпрВпТ(s)).ToList();
            }
        }

        [InCameralCheckName("НКод210")]
        public string НКод210
        {
            get
            {
                return _spr4.ОснСр3000Экспл.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код210")]
        public СпрТ Код210
        {
            get
            {
                // Only the total of ОснСр3000Экспл is mapped here; its parts appear as Код211,
                // Код212 and Код212Доп in Справка5.
                return _spr4.ОснСр3000Экспл.Всего.With(s => new СпрТ(s));
            }
        }
    }
}
