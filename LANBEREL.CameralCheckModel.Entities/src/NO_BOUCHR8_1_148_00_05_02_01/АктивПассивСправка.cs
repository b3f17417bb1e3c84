/*
 * Exposes a balance-sheet document's asset, liability and memo-reference sections as flat,
 * attribute-tagged properties. Each class wraps one deserialized section object handed to its
 * constructor and reads nested fields from it on demand. Every getter builds a fresh wrapper
 * through With on each access, so nothing is cached and results always reflect the section's
 * current contents. Актив4, Актив5 and Актив6 share the same financial-asset section type, and
 * Пассив and Пассив1 share the same obligations type, so callers can give one section object to
 * several wrappers.
 */
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    public class Актив4
    {
        /// <summary>
        /// The wrapped section, set once by the constructor and never reassigned. Getters
        /// dereference it and its ДенСрУчр subgroup directly, so both must be non-null before any
        /// property is read.
        /// </summary>
        ФайлДокументБалансАктивФинАктив _act4;
        public Актив4(ФайлДокументБалансАктивФинАктив act4)
        {
            _act4 = act4;
        }

        /// <summary>
        /// The string given to InCameralCheckName matches the property name throughout these
        /// classes. Renaming a property without updating its attribute makes the two diverge. Each
        /// getter passes the leaf value to With, which builds a new БалансТ from it.
        /// </summary>
        [InCameralCheckName("Код170")]
        public БалансТ Код170 { get { return _act4.ДенСрУчр.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код171")]
        public БалансТ Код171 { get { return _act4.ДенСрУчр.ЛицСчОргКазн.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код172")]
        public БалансТ Код172 { get { return _act4.ДенСрУчр.ОргКазнПут.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код173")]
        public БалансТ Код173 { get { return _act4.ДенСрУчр.СчетКО.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код174")]
        public БалансТ Код174 { get { return _act4.ДенСрУчр.КОПут.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код175")]
        public БалансТ Код175 { get { return _act4.ДенСрУчр.АккрСчетКО.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код176")]
        public БалансТ Код176 { get { return _act4.ДенСрУчр.ИнВалСчКО.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код177")]
        public БалансТ Код177 { get { return _act4.ДенСрУчр.Касса.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код178")]
        public БалансТ Код178 { get { return _act4.ДенСрУчр.ДенДокум.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код179")]
        public БалансТ Код179 { get { return _act4.ДенСрУчр.РазмДепКО.With(s => new БалансТ(s)); } }
}
    public class Актив5
    {
        ФайлДокументБалансАктивФинАктив _act5;
        public Актив5(ФайлДокументБалансАктивФинАктив act5)
        {
            _act5 = act5;
        }

        [InCameralCheckName("Код210")]
        public БалансТ Код210 { get { return _act5.ФинВлож.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код211")]
        public БалансТ Код211 { get { return _act5.ФинВлож.ЦенБумКрАкц.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код212")]
        public БалансТ Код212 { get { return _act5.ФинВлож.АкцИнКапит.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код213")]
        public БалансТ Код213 { get { return _act5.ФинВлож.ИнФинАктив.With(s => new БалансТ(s)); } }

        /// <summary>
        /// Here the value hangs directly on the section with no subgroup in between, so only _act5
        /// itself must be non-null.
        /// </summary>
        [InCameralCheckName("Код230")]
        public БалансТ Код230 { get { return _act5.РасчДоход.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код260")]
        public БалансТ Код260 { get { return _act5.РасчВыдАванс.With(s => new БалансТ(s)); } }
}
    public class Актив6
    {
        ФайлДокументБалансАктивФинАктив _act6;
        public Актив6(ФайлДокументБалансАктивФинАктив act6)
        {
            _act6 = act6;
        }

        [InCameralCheckName("Код290")]
        public БалансТ Код290 { get { return _act6.РасчКредит.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код291")]
        public БалансТ Код291 { get { return _act6.РасчКредит.ПредстКредит.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код292")]
        public БалансТ Код292 { get { return _act6.РасчКредит.ЦелИнКредит.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код310")]
        public БалансТ Код310 { get { return _act6.РасчПОтчЛиц.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код320")]
        public БалансТ Код320 { get { return _act6.РасчУщербИмущ.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код330")]
        public БалансТ Код330 { get { return _act6.ПрочРасчДеб.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код331")]
        public БалансТ Код331 { get { return _act6.ПрочРасчДеб.РасчНДС.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код333")]
        public БалансТ Код333 { get { return _act6.ПрочРасчДеб.РасчФОДен.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код335")]
        public БалансТ Код335 { get { return _act6.ПрочРасчДеб.РасчПрДеб.With(s => new БалансТ(s)); } }

        /// <summary>
        /// From this line on, the ПрочРасчДеб values are wrapped in БалансК1Т instead of БалансТ.
        /// The property type therefore differs from the lines above, and callers must handle both
        /// types.
        /// </summary>
        [InCameralCheckName("Код336")]
        public БалансК1Т Код336 { get { return _act6.ПрочРасчДеб.РасчУчред.With(s => new БалансК1Т(s)); } }

        [InCameralCheckName("Код337")]
        public БалансК1Т Код337 { get { return _act6.ПрочРасчДеб.УмБалСтОЦИ.With(s => new БалансК1Т(s)); } }

        [InCameralCheckName("Код338")]
        public БалансК1Т Код338 { get { return _act6.ПрочРасчДеб.ЧистСтОЦИ.With(s => new БалансК1Т(s)); } }
}
    public class Актив7
    {
        ФайлДокументБалансАктив _act7;
        public Актив7(ФайлДокументБалансАктив act7)
        {
            _act7 = act7;
        }

        [InCameralCheckName("Код370")]
        public БалансТ Код370 { get { return _act7.ФинАктив.ВложФинАкт.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код371")]
        public БалансТ Код371 { get { return _act7.ФинАктив.ВложФинАкт.ЦенБумКрАкц.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код372")]
        public БалансТ Код372 { get { return _act7.ФинАктив.ВложФинАкт.АкцИнКапит.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код373")]
        public БалансТ Код373 { get { return _act7.ФинАктив.ВложФинАкт.ИнФинАктив.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код400")]
        public БалансТ Код400 { get { return _act7.ФинАктив.Итого.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код410")]
        public БалансТ Код410 { get { return _act7.Баланс.With(s => new БалансТ(s)); } }
}
    public class Пассив
    {
        ФайлДокументБалансПассивОбязат _pas;
        public Пассив(ФайлДокументБалансПассивОбязат pas)
        {
            _pas = pas;
        }

        [InCameralCheckName("Код470")]
        public БалансТ Код470 { get { return _pas.РасчКДолгОбяз.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код471")]
        public БалансТ Код471 { get { return _pas.РасчКДолгОбяз.ДолгОбязРуб.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код472")]
        public БалансТ Код472 { get { return _pas.РасчКДолгОбяз.ДолгОбязИнКр.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код474")]
        public БалансТ Код474 { get { return _pas.РасчКДолгОбяз.ДолгОбязВал.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код490")]
        public БалансТ Код490 { get { return _pas.РасчПрОбяз.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код510")]
        public БалансТ Код510 { get { return _pas.РасчПлатБюдж.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код511")]
        public БалансТ Код511 { get { return _pas.РасчПлатБюдж.РасчНДФЛ.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код512")]
        public БалансТ Код512 { get { return _pas.РасчПлатБюдж.РасчВзнОСС.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код513")]
        public БалансТ Код513 { get { return _pas.РасчПлатБюдж.РасчПриб.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код514")]
        public БалансТ Код514 { get { return _pas.РасчПлатБюдж.РасчНДС.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код515")]
        public БалансТ Код515 { get { return _pas.РасчПлатБюдж.РасчИнПлат.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код516")]
        public БалансТ Код516 { get { return _pas.РасчПлатБюдж.РасчВзнМПС.With(s => new БалансТ(s)); } }
}
    public class Пассив1
    {
        ФайлДокументБалансПассивОбязат _pas1;
        public Пассив1(ФайлДокументБалансПассивОбязат pas1)
        {
            _pas1 = pas1;
        }

        [InCameralCheckName("Код530")]
        public БалансТ Код530 { get { return _pas1.ПрРасчКредит.Всего.With(s => new БалансТ(s)); } }

        /// <summary>
        /// Only this line is wrapped in БалансК2Т; the rest of the class uses БалансТ.
        /// </summary>
        [InCameralCheckName("Код531")]
        public БалансК2Т Код531 { get { return _pas1.ПрРасчКредит.РасчВремСр.With(s => new БалансК2Т(s)); } }

        [InCameralCheckName("Код532")]
        public БалансТ Код532 { get { return _pas1.ПрРасчКредит.РасчДепонент.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код533")]
        public БалансТ Код533 { get { return _pas1.ПрРасчКредит.РасчУдержОТ.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код534")]
        public БалансТ Код534 { get { return _pas1.ПрРасчКредит.РасчВнВедоств.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код536")]
        public БалансТ Код536 { get { return _pas1.ПрРасчКредит.РасчПрочКред.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код600")]
        public БалансТ Код600 { get { return _pas1.Итого.With(s => new БалансТ(s)); } }
}
    public class Пассив2
    {
        ФайлДокументБалансПассив _pas2;
        public Пассив2(ФайлДокументБалансПассив pas2)
        {
            _pas2 = pas2;
        }

        [InCameralCheckName("Код620")]
        public БалансТ Код620 { get { return _pas2.ФинРезул.ФинРезХозСуб.Всего.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код621")]
        public БалансТ Код621 { get { return _pas2.ФинРезул.ФинРезХозСуб.ДохТекФинГод.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код622")]
        public БалансТ Код622 { get { return _pas2.ФинРезул.ФинРезХозСуб.РасхТекФинГод.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код623")]
        public БалансТ Код623 { get { return _pas2.ФинРезул.ФинРезХозСуб.ФинРезПрОПер.With(s => new БалансТ(s)); } }

        /// <summary>
        /// The underscore in Код623_1 is part of both the property name and its attribute string.
        /// This line uses БалансК1Т while its neighbours use БалансТ.
        /// </summary>
        [InCameralCheckName("Код623_1")]
        public БалансК1Т Код623_1 { get { return _pas2.ФинРезул.ФинРезХозСуб.ФинРезНАмОЦИ.With(s => new БалансК1Т(s)); } }

        [InCameralCheckName("Код624")]
        public БалансТ Код624 { get { return _pas2.ФинРезул.ФинРезХозСуб.ДохБудПер.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код625")]
        public БалансТ Код625 { get { return _pas2.ФинРезул.ФинРезХозСуб.РасхБудПер.With(s => new БалансТ(s)); } }

        [InCameralCheckName("Код900")]
        public БалансТ Код900 { get { return _pas2.Баланс.With(s => new БалансТ(s)); } }
    }
    /// <summary>
    /// Exposes the memo-reference section. It holds two groups, ИмущПолПольз and МатЦенХран, and
    /// each has an account-number string, a total, and a list of extra detail rows.
    /// </summary>
    public class Справка
    {
        ФайлДокументБалансСпрИмущОбЗС _spr;
        public Справка(ФайлДокументБалансСпрИмущОбЗС spr)
        {
            _spr = spr;
        }

        /// <summary>
        /// If НомСчет is null, this returns the literal "0" rather than null, so callers always get
        /// a string. A value that is present, even an empty one, is returned unchanged.
        /// </summary>
        [InCameralCheckName("НКод010")]
        public string НКод010 { get { return _spr.ИмущПолПольз.НомСчет ?? "0"; } }

        /// <summary>
        /// Memo-reference totals use the СпрТ wrapper instead of the balance wrappers used in the
        /// other classes.
        /// </summary>
        [InCameralCheckName("Код010")]
        public СпрТ Код010 { get { return _spr.ИмущПолПольз.Всего.With(s => new СпрТ(s)); } }

        [InCameralCheckName("Код011")]
        public СпрТ Код011 { get { return _spr.ИмущПолПольз.Недвиж.With(s => new СпрТ(s)); } }

        [InCameralCheckName("Код012")]
        public СпрТ Код012 { get { return _spr.ИмущПолПольз.НедвижНепр.With(s => new СпрТ(s)); } }

        [InCameralCheckName("Код015")]
        public СпрТ Код015 { get { return _spr.ИмущПолПольз.Движ.With(s => new СпрТ(s)); } }

        /// <summary>
        /// Each access projects ВПокИмППольз into a new List of СпрВпТ, so changes to the returned
        /// list never reach the source. An empty source yields an empty list. A null source makes
        /// Select throw ArgumentNullException.
        /// </summary>
        [InCameralCheckName("Код015Доп")]
        public System.Collections.Generic.List<СпрВпТ> Код015Доп { get { return _spr.ИмущПолПольз.ВПокИмППольз.Select(s => new СпрВпТ(s)).ToList(); } }

        /// <summary>
        /// Same null-to-"0" rule as НКод010, applied to the МатЦенХран group.
        /// </summary>
        [InCameralCheckName("НКод020")]
        public string НКод020 { get { return _spr.МатЦенХран.НомСчет ?? "0"; } }

        [InCameralCheckName("Код020")]
        public СпрТ Код020 { get { return _spr.МатЦенХран.Всего.With(s => new СпрТ(s)); } }

        /// <summary>
        /// Builds a new list on every access, like Код015Доп, here from ВПокМатЦенХр. A null
        /// collection makes Select throw.
        /// </summary>
        [InCameralCheckName("Код020Доп")]
        public System.Collections.Generic.List<СпрВпТ> Код020Доп { get { return _spr.МатЦенХран.ВПокМатЦенХр.Select(s => new СпрВпТ(s)).ToList(); } }
    }
}
