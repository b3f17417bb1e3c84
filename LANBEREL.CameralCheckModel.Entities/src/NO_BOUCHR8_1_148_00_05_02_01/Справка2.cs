/*
 * Maps codes 060 to 102 of a ФайлДокументБалансСпрИмущОбЗС root into properties tagged with
 * InCameralCheckName. It reads the sections ДолгНеМатЦен, НагрПриз, ПутевНеОпл, ЗапЧастТС and
 * ИспОбяз afresh on every access. Values come in two shapes: start and end pairs (Нач from НачГод,
 * Кон from КонПер) wrapped in СумСпрТ, and single totals or parts wrapped in СпрТ. The ИспОбяз
 * section continues in Справка3, whose Код103 and Код104 read further parts of the same node.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    public class Справка2
    {
        /// <summary>
        /// Root read by every getter; only the constructor assigns it.
        /// </summary>
        private ФайлДокументБалансСпрИмущОбЗС _spr2;
        public Справка2(ФайлДокументБалансСпрИмущОбЗС spr2)
        {
            _spr2 = spr2;
        }

        [InCameralCheckName("НКод060")]
        public string НКод060
        {
            get
            {
                // A null НомСчетЗаб becomes "0" here, while the account-number getters for 070,
                // 080, 090 and 100 below return the value unchanged.
                return _spr2.ДолгНеМатЦен.НомСчетЗаб ?? "0";
            }
        }

        [InCameralCheckName("Код060Нач")]
        public СумСпрТ Код060Нач
        {
            get
            {
                // Start and end are built independently: НачГод and КонПер each go through With
                // into their own СумСпрТ.
                return _spr2.ДолгНеМатЦен.НачГод.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код060Кон")]
        public СумСпрТ Код060Кон
        {
            get
            {
                return _spr2.ДолгНеМатЦен.КонПер.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("НКод070")]
        public string НКод070
        {
            get
            {
                // No fallback: a null НомСчетЗаб reaches the caller as null rather than "0".
                return _spr2.НагрПриз.НомСчетЗаб;
            }
        }

        [InCameralCheckName("Код070")]
        public СпрТ Код070
        {
            get
            {
                return _spr2.НагрПриз.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код071")]
        public СпрТ Код071
        {
            get
            {
                // Код070 takes the Всего of НагрПриз, while Код071 and Код072 take its parts
                // УсловОцен and СтоимПриобр.
                return _spr2.НагрПриз.УсловОцен.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код072")]
        public СпрТ Код072
        {
            get
            {
                return _spr2.НагрПриз.СтоимПриобр.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код080Н")]
        public string Код080Н
        {
            get
            {
                return _spr2.ПутевНеОпл.НомСчетЗаб;
            }
        }

        [InCameralCheckName("Код080Нач")]
        public СумСпрТ Код080Нач
        {
            get
            {
                return _spr2.ПутевНеОпл.НачГод.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код080Кон")]
        public СумСпрТ Код080Кон
        {
            get
            {
                return _spr2.ПутевНеОпл.КонПер.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код090Н")]
        public string Код090Н
        {
            get
            {
                return _spr2.ЗапЧастТС.НомСчетЗаб;
            }
        }

        [InCameralCheckName("Код090Нач")]
        public СумСпрТ Код090Нач
        {
            get
            {
                return _spr2.ЗапЧастТС.НачГод.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("Код090Кон")]
        public СумСпрТ Код090Кон
        {
            get
            {
                return _spr2.ЗапЧастТС.КонПер.With(s => new СумСпрТ(s));
            }
        }

        [InCameralCheckName("НКод100")]
        public string НКод100
        {
            get
            {
                // Reads the same ИспОбяз.НомСчет as Справка3.НКод103, but without the "0"
                // fallback. For a null value this property gives null while НКод103 gives "0".
                return _spr2.ИспОбяз.НомСчет;
            }
        }

        [InCameralCheckName("Код100")]
        public СпрТ Код100
        {
            get
            {
                // Код100 takes Всего, and Код101 and Код102 take the parts Задаток and Залог of
                // the same ИспОбяз node.
                return _spr2.ИспОбяз.Всего.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код101")]
        public СпрТ Код101
        {
            get
            {
                return _spr2.ИспОбяз.Задаток.With(s => new СпрТ(s));
            }
        }

        [InCameralCheckName("Код102")]
        public СпрТ Код102
        {
            get
            {
                return _spr2.ИспОбяз.Залог.With(s => new СпрТ(s));
            }
        }
    }
}
