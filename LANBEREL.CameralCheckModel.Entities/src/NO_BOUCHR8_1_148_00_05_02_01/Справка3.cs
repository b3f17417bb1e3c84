/*
 * Continues the flat mapping of a ФайлДокументБалансСпрИмущОбЗС root for codes 103 to 170. It
 * covers the rest of ИспОбяз, then СпецНИРДог, ЭксперУстр, РасчДокНеОпл and ПерепПенсНеЗак, and
 * the Всего total of ПостДССчетУчр. Each account-number property here applies the "0" fallback.
 * Start and end pairs are wrapped in СумСпрТ and single values in СпрТ. The one repeated section
 * becomes a new List<СпрВпТ>, and all values are recomputed on each read.
 */
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    public class Справка3
    {
        /// <summary>
        /// Root all getters read from; set once by the constructor.
        /// </summary>
        private ФайлДокументБалансСпрИмущОбЗС _spr3;
        public Справка3(ФайлДокументБалансСпрИмущОбЗС spr3)
        {
            _spr3 = spr3;
        }

        [InCameralCheckName("НКод103")]
        public string НКод103
        {
            get
            {
                // Reads the same field as Справка2.НКод100; with the fallback, a null НомСчет
                // yields "0" here.
                return _spr3.ИспОбяз.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код103")]
        public СпрТ Код103
        {
            get
            {
                // The fully qualified name resolves to the same СпрТ used unqualified elsewhere in
                // this namespace, so Код103 and Код104 have the same type as the other СпрТ
                // properties.
                return _spr3.ИспОбяз.БанкГарант.With(s => new LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01.СпрТ(s));
            }
        }

        [InCameralCheckName("Код104")]
        public СпрТ Код104
        {
            get
            {
                return _spr3.ИспОбяз.Поручит.With(s => new LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01.СпрТ(s));
            }
        }

        [InCameralCheckName("НКод120")]
        public string НКод120
        {
            get
            {
                return _spr3.СпецНИРДог.НомСчет ?? "0";
            }
        }

        [InCameralCheckName("Код120")]
        public СпрТ Код120
        {
            get
            {
                return _spr3.СпецНИРДог.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код120Доп")]
        public List<СпрВпТ> Код120Доп
        {
            get
            {
                // Gives one СпрВпТ per ВПокСпецНИРДог item in source order. Each read returns a
                // new list, so changes made to a returned list are not seen by later reads.
                return _spr3.СпецНИРДог.ВПокСпецНИРДог.Select(s => new СпрВпТ(s)).ToList();
            }
        }

        [InCameralCheckName("НКод130")]
        public string НКод130
        {

            get
            {
                return _spr3.ЭксперУстр.НомСчетЗаб ?? "0";
            }
        }

        [InCameralCheckName("Код130Нач")]
        public СумСпрТ Код130Нач
        {
            get
            {
                // НачГод feeds Нач and КонПер feeds Кон, each wrapped separately through With.
                return _spr3.ЭксперУстр.НачГод.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код130Кон")]
        public СумСпрТ Код130Кон
        {
            get
            {
                return _spr3.ЭксперУстр.КонПер.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("НКод150")]
        public string НКод150
        {

            get
            {
                return _spr3.РасчДокНеОпл.НомСчетЗаб ?? "0";
            }
        }

        [InCameralCheckName("Код150Нач")]
        public СумСпрТ Код150Нач
        {
            get
            {
                return _spr3.РасчДокНеОпл.НачГод.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код150Кон")]
        public СумСпрТ Код150Кон
        {
            get
            {
                return _spr3.РасчДокНеОпл.КонПер.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("НКод160")]
        public string НКод160
        {

            get
            {
                // The fallback covers only a null НомСчетЗаб; a null ПерепПенсНеЗак throws before
                // the ?? is reached.
                return _spr3.ПерепПенсНеЗак.НомСчетЗаб ?? "0";
            }
        }

        [InCameralCheckName("Код160Нач")]
        public СумСпрТ Код160Нач
        {
            get
            {
                return _spr3.ПерепПенсНеЗак.НачГод.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код160Кон")]
        public СумСпрТ Код160Кон
        {
            get
            {
                return _spr3.ПерепПенсНеЗак.КонПер.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код170")]
        public СпрТ Код170
        {
            get
            {
                // Only the total of ПостДССчетУчр is mapped, with no account-number property for
                // code 170. Справка4 maps its parts as codes 171 to 173.
                return _spr3.ПостДССчетУчр.Всего.With(s => new СпрТ(s));
            }
        }
    }
}
