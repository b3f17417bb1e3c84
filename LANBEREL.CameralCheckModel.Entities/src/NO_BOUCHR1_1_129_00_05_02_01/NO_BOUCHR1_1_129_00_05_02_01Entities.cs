/*
 * Exposes parts of a parsed ФайлДокументБалансСпрИмущОбЗС document, and its balance sums, as typed
 * properties tagged with InCameralCheckName for the cameral check model. Стр8, Стр9 and Стр10 each
 * hold one document object, walk nested members of it, and pass the final value to the With
 * extension, whose lambda wraps it in a small wrapper type. БалансТ2ип and БалансК1Т2ип do the
 * same for the НачГод and КонПер halves of a balance, handing each half to СБалТип or СБалK1Тип.
 * Those two leaf wrappers turn stored strings into doubles and read a missing string as zero.
 * Nothing is cached in these classes: each property read walks the wrapped object again.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01
{
    /// <summary>
    /// Maps one document to the rows tagged СтрокаС060 to СтрокаС130. It uses three wrapper types:
    /// СправкаН1Тип for С060, С080, С090 and С130; СумСпр1Тип for the НагрПриз rows С070 to С072;
    /// and Справка1Тип for the ИспОбяз rows С100 to С105 and for С120.
    /// </summary>
    public class Стр8
    {
        /// <summary>
        /// Set once by the constructor and only read afterwards. The constructor does not check it,
        /// so a null here shows up only when a property is first read, as a NullReferenceException.
        /// </summary>
        private ФайлДокументБалансСпрИмущОбЗС _str8;
        public Стр8(ФайлДокументБалансСпрИмущОбЗС str8)
        {
            _str8 = str8;
        }

        [InCameralCheckName("СтрокаС060")]
        public СправкаН1Тип СтрокаС060
        {
            get
            {
                // Only the last member in the chain goes through With. The lambda builds a new
                // СправкаН1Тип around that value each time With invokes it.
                return _str8.ДолгНеМатЦен.With(e => new СправкаН1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС070н")]
        public СумСпр1Тип СтрокаС070н
        {
            // НагрПриз splits into Всего, УсловОцен and СтоимПриобр, each with НачГод and КонПер.
            // The tag suffix н selects НачГод and к selects КонПер: С070н here, С070к below, and
            // likewise for С071 and С072.
            get
            {
                // НагрПриз and Всего are read with plain member access rather than through With,
                // so only НачГод itself is handed to With.
                return _str8.НагрПриз.Всего.НачГод.With(e => new СумСпр1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС070к")]
        public СумСпр1Тип СтрокаС070к
        {
            get
            {
                return _str8.НагрПриз.Всего.КонПер.With(e => new СумСпр1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС071н")]
        public СумСпр1Тип СтрокаС071н
        {
            get
            {
                // Same pattern as С070н, one level over: the УсловОцен part of НагрПриз,
                // start-of-year value.
                return _str8.НагрПриз.УсловОцен.НачГод.With(e => new СумСпр1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС071к")]
        public СумСпр1Тип СтрокаС071к
        {
            get
            {
                return _str8.НагрПриз.УсловОцен.КонПер.With(e => new СумСпр1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС072н")]
        public СумСпр1Тип СтрокаС072н
        {
            get
            {
                return _str8.НагрПриз.СтоимПриобр.НачГод.With(e => new СумСпр1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС072к")]
        public СумСпр1Тип СтрокаС072к
        {
            get
            {
                return _str8.НагрПриз.СтоимПриобр.КонПер.With(e => new СумСпр1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС080")]
        public СправкаН1Тип СтрокаС080
        {
            get
            {
                // Like С060 and С090, this row reads one member directly from the document, with
                // no Всего level in between.
                return _str8.ПутевНеОпл.With(e => new СправкаН1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС090")]
        public СправкаН1Тип СтрокаС090
        {
            get
            {
                return _str8.ЗапЧастТС.With(e => new СправкаН1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС100")]
        public Справка1Тип СтрокаС100
        {
            get
            {
                // С100 takes ИспОбяз.Всего. С101 to С105 take Задаток, Залог, БанкГарант, Поручит
                // and ИнОбеспеч from the same ИспОбяз group, and all six are wrapped as
                // Справка1Тип.
                return _str8.ИспОбяз.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС101")]
        public Справка1Тип СтрокаС101
        {
            get
            {
                return _str8.ИспОбяз.Задаток.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС102")]
        public Справка1Тип СтрокаС102
        {
            get
            {
                return _str8.ИспОбяз.Залог.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС103")]
        public Справка1Тип СтрокаС103
        {
            get
            {
                return _str8.ИспОбяз.БанкГарант.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС104")]
        public Справка1Тип СтрокаС104
        {
            get
            {
                return _str8.ИспОбяз.Поручит.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС105")]
        public Справка1Тип СтрокаС105
        {
            get
            {
                return _str8.ИспОбяз.ИнОбеспеч.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС120")]
        public Справка1Тип СтрокаС120
        {
            get
            {
                // Only the Всего member of СпецНИРДог is exposed; no part rows follow it.
                return _str8.СпецНИРДог.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС130")]
        public СправкаН1Тип СтрокаС130
        {
            get
            {
                return _str8.ЭксперУстр.With(e => new СправкаН1Тип(e));
            }
        }
    }

    /// <summary>
    /// Wraps the same document type as Стр8 in a separate instance and maps the rows tagged
    /// СтрокаС150 to СтрокаС212. The classes share no state, so each must be constructed with the
    /// document it should read.
    /// </summary>
    public class Стр9
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced, so a Стр9 instance always reads the
        /// document it was built with.
        /// </summary>
        private ФайлДокументБалансСпрИмущОбЗС _str9;
        public Стр9(ФайлДокументБалансСпрИмущОбЗС str9)
        {
            _str9 = str9;
        }

        [InCameralCheckName("СтрокаС150")]
        public СправкаН1Тип СтрокаС150
        {
            get
            {
                // С150 and С160 read single members straight from the document and wrap them as
                // СправкаН1Тип; the rows after them use Справка1Тип.
                return _str9.РасчДокНеОпл.With(e => new СправкаН1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС160")]
        public СправкаН1Тип СтрокаС160
        {
            get
            {
                return _str9.ПерепПенсНеЗак.With(e => new СправкаН1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС170")]
        public Справка1Тип СтрокаС170
        {
            get
            {
                // ПостДССчетУчр and ВыбДССчетУчр each give a Всего row followed by part rows.
                // ПостДССчетУчр has Доходы, Расходы and ИстФинДефСр (С171 to С173); ВыбДССчетУчр
                // has only Расходы and ИстФинДефСр (С181 and С182).
                return _str9.ПостДССчетУчр.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС171")]
        public Справка1Тип СтрокаС171
        {
            get
            {
                return _str9.ПостДССчетУчр.Доходы.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС172")]
        public Справка1Тип СтрокаС172
        {
            get
            {
                return _str9.ПостДССчетУчр.Расходы.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС173")]
        public Справка1Тип СтрокаС173
        {
            get
            {
                return _str9.ПостДССчетУчр.ИстФинДефСр.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС180")]
        public Справка1Тип СтрокаС180
        {
            get
            {
                return _str9.ВыбДССчетУчр.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС181")]
        public Справка1Тип СтрокаС181
        {
            get
            {
                return _str9.ВыбДССчетУчр.Расходы.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС182")]
        public Справка1Тип СтрокаС182
        {
            get
            {
                return _str9.ВыбДССчетУчр.ИстФинДефСр.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС200")]
        public Справка1Тип СтрокаС200
        {
            get
            {
                // Only the Всего member of ДолгНеКред is exposed.
                return _str9.ДолгНеКред.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС210")]
        public Справка1Тип СтрокаС220
        {
            get
            {
                // Reads ОснСр3000Экспл.Всего. The two properties after it read ОсЦенДИмущ and
                // ИнДИмущ from the same group.
                return _str9.ОснСр3000Экспл.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС211")]
        public Справка1Тип СтрокаС221
        {
            get
            {
                return _str9.ОснСр3000Экспл.ОсЦенДИмущ.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС212")]
        public Справка1Тип СтрокаС222
        {
            get
            {
                return _str9.ОснСр3000Экспл.ИнДИмущ.With(e => new Справка1Тип(e));
            }
        }
    }

    /// <summary>
    /// Maps rows СтрокаС220 to СтрокаС267, all wrapped as Справка1Тип. They come from five groups
    /// of the document: МатЦенЦСнаб, ПериодИзд, ИмущДовУпр, ИмущВозмПольз and ИмущБВозмПольз.
    /// </summary>
    public class Стр10
    {
        private ФайлДокументБалансСпрИмущОбЗС _str10;
        public Стр10(ФайлДокументБалансСпрИмущОбЗС str10)
        {
            _str10 = str10;
        }

        [InCameralCheckName("СтрокаС220")]
        public Справка1Тип СтрокаС220
        {
            get
            {
                // МатЦенЦСнаб gives five rows: Всего, ОснСредств, ОсЦенДИмущОС, МатЗапас and
                // ОсЦенДИмущМЗ.
                return _str10.МатЦенЦСнаб.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС221")]
        public Справка1Тип СтрокаС221
        {
            get
            {
                return _str10.МатЦенЦСнаб.ОснСредств.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС222")]
        public Справка1Тип СтрокаС222
        {
            get
            {
                return _str10.МатЦенЦСнаб.ОсЦенДИмущОС.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС224")]
        public Справка1Тип СтрокаС224
        {
            get
            {
                // The tags go from С222 to С224; no row in this class is tagged СтрокаС223.
                return _str10.МатЦенЦСнаб.МатЗапас.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС225")]
        public Справка1Тип СтрокаС225
        {
            get
            {
                return _str10.МатЦенЦСнаб.ОсЦенДИмущМЗ.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС230")]
        public Справка1Тип СтрокаС230
        {
            get
            {
                // Only the Всего member of ПериодИзд is exposed.
                return _str10.ПериодИзд.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС240")]
        public Справка1Тип СтрокаС240
        {
            get
            {
                // ИмущДовУпр, ИмущВозмПольз and ИмущБВозмПольз share one layout: Всего,
                // ОснСредств, НедвижИмущОС, ОсЦенДИмущОС, НематАктив, ОсЦенДИмущНА, МатЗапас and
                // ОсЦенДИмущМЗ. These take the tens row and its units 1 to 7, for example С240 to
                // С247 here, then С250 to С257 and С260 to С267 below.
                return _str10.ИмущДовУпр.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС241")]
        public Справка1Тип СтрокаС241
        {
            get
            {
                return _str10.ИмущДовУпр.ОснСредств.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС242")]
        public Справка1Тип СтрокаС242
        {
            get
            {
                return _str10.ИмущДовУпр.НедвижИмущОС.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС243")]
        public Справка1Тип СтрокаС243
        {
            get
            {
                return _str10.ИмущДовУпр.ОсЦенДИмущОС.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС244")]
        public Справка1Тип СтрокаС244
        {
            get
            {
                return _str10.ИмущДовУпр.НематАктив.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС245")]
        public Справка1Тип СтрокаС245
        {
            get
            {
                return _str10.ИмущДовУпр.ОсЦенДИмущНА.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС246")]
        public Справка1Тип СтрокаС246
        {
            get
            {
                return _str10.ИмущДовУпр.МатЗапас.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС247")]
        public Справка1Тип СтрокаС247
        {
            get
            {
                return _str10.ИмущДовУпр.ОсЦенДИмущМЗ.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС250")]
        public Справка1Тип СтрокаС250
        {
            get
            {
                // Start of the ИмущВозмПольз block. It uses the same eight members and order as
                // ИмущДовУпр, shifted to С250 to С257.
                return _str10.ИмущВозмПольз.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС251")]
        public Справка1Тип СтрокаС251
        {
            get
            {
                return _str10.ИмущВозмПольз.ОснСредств.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС252")]
        public Справка1Тип СтрокаС252
        {
            get
            {
                return _str10.ИмущВозмПольз.НедвижИмущОС.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС253")]
        public Справка1Тип СтрокаС253
        {
            get
            {
                return _str10.ИмущВозмПольз.ОсЦенДИмущОС.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС254")]
        public Справка1Тип СтрокаС254
        {
            get
            {
                return _str10.ИмущВозмПольз.НематАктив.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС255")]
        public Справка1Тип СтрокаС255
        {
            get
            {
                return _str10.ИмущВозмПольз.ОсЦенДИмущНА.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС256")]
        public Справка1Тип СтрокаС256
        {
            get
            {
                return _str10.ИмущВозмПольз.МатЗапас.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС257")]
        public Справка1Тип СтрокаС257
        {
            get
            {
                return _str10.ИмущВозмПольз.ОсЦенДИмущМЗ.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС260")]
        public Справка1Тип СтрокаС260
        {
            get
            {
                // Start of the ИмущБВозмПольз block, with the same eight members again, tagged
                // С260 to С267.
                return _str10.ИмущБВозмПольз.Всего.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС261")]
        public Справка1Тип СтрокаС261
        {
            get
            {
                return _str10.ИмущБВозмПольз.ОснСредств.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС262")]
        public Справка1Тип СтрокаС262
        {
            get
            {
                return _str10.ИмущБВозмПольз.НедвижИмущОС.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС263")]
        public Справка1Тип СтрокаС263
        {
            get
            {
                return _str10.ИмущБВозмПольз.ОсЦенДИмущОС.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС264")]
        public Справка1Тип СтрокаС264
        {
            get
            {
                return _str10.ИмущБВозмПольз.НематАктив.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС265")]
        public Справка1Тип СтрокаС265
        {
            get
            {
                return _str10.ИмущБВозмПольз.ОсЦенДИмущНА.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС266")]
        public Справка1Тип СтрокаС266
        {
            get
            {
                return _str10.ИмущБВозмПольз.МатЗапас.With(e => new Справка1Тип(e));
            }
        }

        [InCameralCheckName("СтрокаС267")]
        public Справка1Тип СтрокаС267
        {
            get
            {
                return _str10.ИмущБВозмПольз.ОсЦенДИмущМЗ.With(e => new Справка1Тип(e));
            }
        }
    }

    /// <summary>
    /// Splits a БалансТип into its НачГод and КонПер sums. Each half is wrapped as СБалТип so that
    /// its columns can be read as numbers.
    /// </summary>
    public class БалансТ2ип
    {
        /// <summary>
        /// Set only by the constructor; both properties read from this same balance.
        /// </summary>
        private БалансТип _bal;
        public БалансТ2ип(БалансТип bal)
        {
            _bal = bal;
        }

        [InCameralCheckName("НачГод")]
        public СБалТип НачГод
        {
            get
            {
                // The lambda builds a new СБалТип around НачГод whenever With invokes it, so the
                // wrapper is rebuilt on each read rather than stored.
                return _bal.НачГод.With(e => new СБалТип(e));
            }
        }

        [InCameralCheckName("КонПер")]
        public СБалТип КонПер
        {
            get
            {
                return _bal.КонПер.With(e => new СБалТип(e));
            }
        }
    }

    /// <summary>
    /// Splits a БалансК1Тип into the same two halves as БалансТ2ип. Here each half goes to
    /// СБалK1Тип, which exposes only Графа4 and Графа6.
    /// </summary>
    public class БалансК1Т2ип
    {
        private БалансК1Тип _balk1;
        public БалансК1Т2ип(БалансК1Тип balk1)
        {
            _balk1 = balk1;
        }

        [InCameralCheckName("НачГод")]
        public СБалK1Тип НачГод
        {
            get
            {
                // Built the same way as БалансТ2ип.НачГод, but the half is wrapped as СБалK1Тип.
                return _balk1.НачГод.With(e => new СБалK1Тип(e));
            }
        }
        [InCameralCheckName("КонПер")]
        public СБалK1Тип КонПер
        {
            get
            {
                return _balk1.КонПер.With(e => new СБалK1Тип(e));
            }
        }
    }

    /// <summary>
    /// Reads four string sums of a СумБалТип as doubles: ДеятЦелСр as Графа3, ДеятОказУсл as
    /// Графа4, СрВремРасп as Графа5 and Итого as Графа6. Итого is read as stored; it is not
    /// computed from the other three.
    /// </summary>
    public class СБалТип
    {
        private СумБалТип _sbal;
        public СБалТип(СумБалТип sbal)
        {
            _sbal = sbal;
        }

        [InCameralCheckName("Графа3")]
        public double Графа3
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_sbal.ДеятЦелСр ?? "0");
            }
        }

        [InCameralCheckName("Графа4")]
        public double Графа4
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_sbal.ДеятОказУсл ?? "0");
            }
        }

        [InCameralCheckName("Графа5")]
        public double Графа5
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_sbal.СрВремРасп ?? "0");
            }
        }

        [InCameralCheckName("Графа6")]
        public double Графа6
        {
            get
            {
                // Итого follows the same null-to-zero rule. An absent total therefore reads 0 even
                // when Графа3 to Графа5 are not zero.
                return System.Xml.XmlConvert.ToDouble(_sbal.Итого ?? "0");
            }
        }
    }

    /// <summary>
    /// Narrower counterpart of СБалТип for СумБалК1Тип. It reads only ДеятОказУсл and Итого,
    /// keeping the column numbers Графа4 and Графа6 so that checks see the same column names in
    /// both types.
    /// </summary>
    public class СБалK1Тип
    {
        private СумБалК1Тип _sbalk1;
        public СБалK1Тип(СумБалК1Тип sbalk1)
        {
            _sbalk1 = sbalk1;
        }

        [InCameralCheckName("Графа4")]
        public double Графа4
        {
            get
            {
                // Parses the same way as СБалТип.Графа4: null becomes 0, "250.75" gives 250.75,
                // and text outside the XML number format throws FormatException from this getter.
                return System.Xml.XmlConvert.ToDouble(_sbalk1.ДеятОказУсл ?? "0");
            }
        }

        [InCameralCheckName("Графа6")]
        public double Графа6
        {
            get
            {
                // The total is taken as stored and parsed under the same null-to-zero rule; Графа4
                // does not feed into it.
                return System.Xml.XmlConvert.ToDouble(_sbalk1.Итого ?? "0");
            }
        }
    }
}
