/*
 * Exposes balance-sheet rows from a document as flat properties, each tagged with an attribute
 * holding its row name. Three classes each hold one section of the document and map every numbered
 * row property onto a nested member of it. Стр1 and Стр2 wrap the same section type and split its
 * rows between them. Стр3 wraps a different type and reaches its rows through its НефинАктив and
 * ФинАктив members. Every getter reads the nested value when accessed and passes it through the
 * With extension, whose lambda wraps it in a new БалансТ2ип. Nothing is cached, so no call order
 * is needed beyond construction.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01
{
    /// <summary>
    /// Covers rows 010 to 034 in three groups of five. Each group reads Всего plus four sub-members
    /// of one of БалансОС, АмортОС and ОстатОС. The row's last digit picks the same sub-member in
    /// every group; for example, Строка021 and Строка031 both read НедИмущУчр.
    /// </summary>
    public class Стр1
    {
        /// <summary>
        /// The wrapped section. The constructor stores it without any check, and every getter below
        /// reads through it on each access.
        /// </summary>
        private ФайлДокументБалансАктивНефинАктив _str1;
        public Стр1(ФайлДокументБалансАктивНефинАктив str1)
        {
            _str1 = str1;
        }

        /// <summary>
        /// The attribute string repeats the property name. Only the last step goes through With, so
        /// БалансОС and Всего are plain member accesses that run on every read.
        /// </summary>
        [InCameralCheckName("Строка010")]
        public БалансТ2ип Строка010 { get { return _str1.БалансОС.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка011")]
        public БалансТ2ип Строка011 { get { return _str1.БалансОС.НедИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка012")]
        public БалансТ2ип Строка012 { get { return _str1.БалансОС.ОЦДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка013")]
        public БалансТ2ип Строка013 { get { return _str1.БалансОС.ИнДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка014")]
        public БалансТ2ип Строка014 { get { return _str1.БалансОС.ПрЛизинг.With(e => new БалансТ2ип(e)); } }

        /// <summary>
        /// Rows 020 to 024 mirror the 010 group member for member, but read from АмортОС.
        /// </summary>
        [InCameralCheckName("Строка020")]
        public БалансТ2ип Строка020 { get { return _str1.АмортОС.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка021")]
        public БалансТ2ип Строка021 { get { return _str1.АмортОС.НедИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка022")]
        public БалансТ2ип Строка022 { get { return _str1.АмортОС.ОЦДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка023")]
        public БалансТ2ип Строка023 { get { return _str1.АмортОС.ИнДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка024")]
        public БалансТ2ип Строка024 { get { return _str1.АмортОС.ПрЛизинг.With(e => new БалансТ2ип(e)); } }

        /// <summary>
        /// Rows 030 to 034 repeat the same five members, reading from ОстатОС.
        /// </summary>
        [InCameralCheckName("Строка030")]
        public БалансТ2ип Строка030 { get { return _str1.ОстатОС.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка031")]
        public БалансТ2ип Строка031 { get { return _str1.ОстатОС.НедИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка032")]
        public БалансТ2ип Строка032 { get { return _str1.ОстатОС.ОЦДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка033")]
        public БалансТ2ип Строка033 { get { return _str1.ОстатОС.ИнДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка034")]
        public БалансТ2ип Строка034 { get { return _str1.ОстатОС.ПрЛизинг.With(e => new БалансТ2ип(e)); } }
    }

    /// <summary>
    /// Maps rows 040 to 094 over the same section type as Стр1. The 040, 050 and 060 groups each
    /// carry three sub-members besides Всего, where the Стр1 groups carry four. The 080 group
    /// carries one sub-member and the 090 group carries four.
    /// </summary>
    public class Стр2
    {

        private ФайлДокументБалансАктивНефинАктив _str2;
        /// <summary>
        /// Holds the argument as is, so every row value comes from the section's state at the
        /// moment a getter runs, not at construction.
        /// </summary>
        public Стр2(ФайлДокументБалансАктивНефинАктив str2)
        {
            _str2 = str2;
        }

        [InCameralCheckName("Строка040")]
        public БалансТ2ип Строка040 { get { return _str2.НеМатАктБС.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка041")]
        public БалансТ2ип Строка041 { get { return _str2.НеМатАктБС.ОЦДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка042")]
        public БалансТ2ип Строка042 { get { return _str2.НеМатАктБС.ИнДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка043")]
        public БалансТ2ип Строка043 { get { return _str2.НеМатАктБС.ПрЛизинг.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка050")]
        public БалансТ2ип Строка050 { get { return _str2.АмортНмА.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка051")]
        public БалансТ2ип Строка051 { get { return _str2.АмортНмА.ОЦДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка052")]
        public БалансТ2ип Строка052 { get { return _str2.АмортНмА.ИнДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка053")]
        public БалансТ2ип Строка053 { get { return _str2.АмортНмА.ПрЛизинг.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка060")]
        public БалансТ2ип Строка060 { get { return _str2.НеМатАктОС.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка061")]
        public БалансТ2ип Строка061 { get { return _str2.НеМатАктОС.ОЦИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка062")]
        public БалансТ2ип Строка062 { get { return _str2.НеМатАктОС.ИнДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка063")]
        public БалансТ2ип Строка063 { get { return _str2.НеМатАктОС.ПрЛизинг.With(e => new БалансТ2ип(e)); } }

        /// <summary>
        /// Строка070 is the only row in this class read directly from a member of the section, with
        /// no Всего or sub-member step after it.
        /// </summary>
        [InCameralCheckName("Строка070")]
        public БалансТ2ип Строка070 { get { return _str2.НеПроизвАкт.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка080")]
        public БалансТ2ип Строка080 { get { return _str2.МатЗапас.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка081")]
        public БалансТ2ип Строка081 { get { return _str2.МатЗапас.ОЦДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка090")]
        public БалансТ2ип Строка090 { get { return _str2.ВложНеФинАкт.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка091")]
        public БалансТ2ип Строка091 { get { return _str2.ВложНеФинАкт.НеДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка092")]
        public БалансТ2ип Строка092 { get { return _str2.ВложНеФинАкт.ОЦДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка093")]
        public БалансТ2ип Строка093 { get { return _str2.ВложНеФинАкт.ИнДИмущУчр.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка094")]
        public БалансТ2ип Строка094 { get { return _str2.ВложНеФинАкт.ПрЛизинг.With(e => new БалансТ2ип(e)); } }

    }

    /// <summary>
    /// Maps rows from a ФайлДокументБалансАктив. The row numbers here are not contiguous: 100 to
    /// 104, then 140, 150, 170 to 179 and 210 to 213.
    /// </summary>
    public class Стр3
    {

        private ФайлДокументБалансАктив _str3;
        public Стр3(ФайлДокументБалансАктив str3)
        {
            _str3 = str3;
        }

        /// <summary>
        /// Rows 100 to 104 go two levels down, through НефинАктив and then НеФинАктП. Their
        /// sub-members carry a trailing П that the members read in Стр1 and Стр2 do not.
        /// </summary>
        [InCameralCheckName("Строка100")]
        public БалансТ2ип Строка100 { get { return _str3.НефинАктив.НеФинАктП.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка101")]
        public БалансТ2ип Строка101 { get { return _str3.НефинАктив.НеФинАктП.НеДИмущУчрП.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка102")]
        public БалансТ2ип Строка102 { get { return _str3.НефинАктив.НеФинАктП.ОЦДИмущУчрП.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка103")]
        public БалансТ2ип Строка103 { get { return _str3.НефинАктив.НеФинАктП.ИнДИмущУчрП.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка104")]
        public БалансТ2ип Строка104 { get { return _str3.НефинАктив.НеФинАктП.ПрЛизингП.With(e => new БалансТ2ип(e)); } }

        /// <summary>
        /// Строка140 and Строка150 read directly from members of НефинАктив, one level less deep
        /// than rows 100 to 104.
        /// </summary>
        [InCameralCheckName("Строка140")]
        public БалансТ2ип Строка140 { get { return _str3.НефинАктив.ИзгГотовПрод.With(e => new БалансТ2ип(e)); } }

        /// <summary>
        /// Строка150 reads the Итого member rather than a Всего.
        /// </summary>
        [InCameralCheckName("Строка150")]
        public БалансТ2ип Строка150 { get { return _str3.НефинАктив.Итого.With(e => new БалансТ2ип(e)); } }


        /// <summary>
        /// Rows 170 to 179 read ДенСрУчр under ФинАктив. Row 170 takes Всего, and rows 171 to 179
        /// take nine sub-members, one per row in order.
        /// </summary>
        [InCameralCheckName("Строка170")]
        public БалансТ2ип Строка170 { get { return _str3.ФинАктив.ДенСрУчр.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка171")]
        public БалансТ2ип Строка171 { get { return _str3.ФинАктив.ДенСрУчр.ЛицСчОргКазн.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка172")]
        public БалансТ2ип Строка172 { get { return _str3.ФинАктив.ДенСрУчр.ОргКазнПут.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка173")]
        public БалансТ2ип Строка173 { get { return _str3.ФинАктив.ДенСрУчр.СчетКО.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка174")]
        public БалансТ2ип Строка174 { get { return _str3.ФинАктив.ДенСрУчр.КОПут.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка175")]
        public БалансТ2ип Строка175 { get { return _str3.ФинАктив.ДенСрУчр.АккрСчетКО.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка176")]
        public БалансТ2ип Строка176 { get { return _str3.ФинАктив.ДенСрУчр.ИнВалСчКО.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка177")]
        public БалансТ2ип Строка177 { get { return _str3.ФинАктив.ДенСрУчр.Касса.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка178")]
        public БалансТ2ип Строка178 { get { return _str3.ФинАктив.ДенСрУчр.ДенДокум.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка179")]
        public БалансТ2ип Строка179 { get { return _str3.ФинАктив.ДенСрУчр.РазмДепКО.With(e => new БалансТ2ип(e)); } }


        /// <summary>
        /// Rows 210 to 213 follow the same pattern for ФинВлож: Всего first, then three
        /// sub-members.
        /// </summary>
        [InCameralCheckName("Строка210")]
        public БалансТ2ип Строка210 { get { return _str3.ФинАктив.ФинВлож.Всего.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка211")]
        public БалансТ2ип Строка211 { get { return _str3.ФинАктив.ФинВлож.ЦенБумКрАкц.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка212")]
        public БалансТ2ип Строка212 { get { return _str3.ФинАктив.ФинВлож.АкцИнКапит.With(e => new БалансТ2ип(e)); } }

        [InCameralCheckName("Строка213")]
        public БалансТ2ип Строка213 { get { return _str3.ФинАктив.ФинВлож.ИнФинАктив.With(e => new БалансТ2ип(e)); } }

    }
}
