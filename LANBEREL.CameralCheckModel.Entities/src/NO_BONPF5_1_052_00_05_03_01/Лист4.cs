/*
 * Exposes an ФайлДокументПрилБалансНПФСправка object as a flat set of integer and list properties,
 * each tagged with InCameralCheckName carrying the same string as the property's own name. The
 * class holds only a reference to that object, and every getter walks a fixed path into it on each
 * call, so nothing is cached and later changes to the object show through. Integer getters take a
 * leaf string, substitute "0" when it is null, and parse it with XmlConvert.ToInt32. List getters
 * turn a ДопНаим collection into new СтрокаТри objects. Codes 700 to 810 read from ОстатокТекОтч,
 * and codes 820 to 930 repeat the same paths under ОстатокПред, each code being its counterpart
 * plus 120.
 */
using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF5_1_052_00_05_03_01
{
    /// <summary>
    /// Column suffixes follow one mapping throughout. Гр3 reads ПенсРезерв.Всего, Гр4 reads
    /// ПенсРезерв.РазмНПФСам and Гр5 reads ПенсРезерв.РазмДовУпр. Гр6 reads the Всего of ПенсНакоп
    /// or ПенсНакопК, Гр7 reads ПенсНакоп.НакопНПФ, and Гр8 reads the НакопДовУпр of ПенсНакоп or
    /// ПенсНакопК. Гр7 exists only for rows whose second node is ПенсНакоп (700, 740 to 744 and
    /// their counterparts). Rows using ПенсНакопК expose Гр6 and Гр8 but no Гр7, and rows 730, 770,
    /// 850 and 890 stop at Гр5.
    /// </summary>
    public class Лист4
    {
        /// <summary>
        /// The wrapped document part, assigned only in the constructor. Every getter dereferences
        /// it, so if it is null, each property throws NullReferenceException on its first read.
        /// </summary>
        ФайлДокументПрилБалансНПФСправка _list4;

        /// <summary>
        /// Stores the reference as given, without validation; no nested node is touched until a
        /// property is read. A missing node therefore surfaces only when the property that walks
        /// through it is read, not at construction.
        /// </summary>
        public Лист4(ФайлДокументПрилБалансНПФСправка list4)
        {
            _list4 = list4;
        }
        #region
        [InCameralCheckName("Код700Гр3")]
        public int Код700Гр3
        {
            // This is the pattern shared by every integer getter. The ?? guards only the final
            // string, so a null leaf reads as 0. XmlConvert.ToInt32 parses with invariant culture
            // and allows an optional sign and surrounding whitespace: "1500" gives 1500 and " -20
            // " gives -20. By contrast, "12.5" or "1 000" throw FormatException, and values beyond
            // the Int32 range throw OverflowException. Intermediate nodes such as ОстВсего and
            // ПенсРезерв are not null-checked; they must exist or the read throws
            // NullReferenceException.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОстВсего.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код700Гр4")]
        public int Код700Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОстВсего.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код700Гр5")]
        public int Код700Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОстВсего.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код700Гр6")]
        public int Код700Гр6
        {
            // Columns 6 to 8 of row 700 switch from ПенсРезерв to ПенсНакоп under the same
            // ОстВсего node. Because this row uses ПенсНакоп rather than ПенсНакопК, it also has a
            // Гр7 that reads НакопНПФ.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОстВсего.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код700Гр7")]
        public int Код700Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОстВсего.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код700Гр8")]
        public int Код700Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОстВсего.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код710Гр3")]
        public int Код710Гр3
        {
            // Row 710 reads ВложМатЦен. Its columns 6 and 8 come from ПенсНакопК, which is read
            // only through Всего and НакопДовУпр, so there is no Код710Гр7 and the column numbers
            // jump from 6 to 8.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ВложМатЦен.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код710Гр4")]
        public int Код710Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ВложМатЦен.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код710Гр5")]
        public int Код710Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ВложМатЦен.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код710Гр6")]
        public int Код710Гр6
        {
            // Гр6 here reads ПенсНакопК.Всего, not ПенсНакоп.Всего as in row 700. The node differs
            // by row even though the column number is the same, so copying a getter from another
            // row needs its path checked.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ВложМатЦен.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код710Гр8")]
        public int Код710Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ВложМатЦен.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код720Гр3")]
        public int Код720Гр3
        {
            // Row 720 reads ФинВлож and has the same five-column shape as 710. The ПенсНакопК
            // shape is shared by rows 710, 720, 750, 760, 780, 781, 800 and 810, and by their
            // counterparts 830 to 930. A change to that shape must be repeated across all of them.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ФинВлож.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код720Гр4")]
        public int Код720Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ФинВлож.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код720Гр5")]
        public int Код720Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ФинВлож.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код720Гр6")]
        public int Код720Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ФинВлож.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код720Гр8")]
        public int Код720Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ФинВлож.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код730Гр3")]
        public int Код730Гр3
        {
            // Row 730 reads ОтложНалАктив and exposes only the three ПенсРезерв columns. No getter
            // reads a second node under ОтложНалАктив, so columns 6 to 8 do not exist for this
            // row.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОтложНалАктив.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код730Гр4")]
        public int Код730Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОтложНалАктив.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код730Гр5")]
        public int Код730Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОтложНалАктив.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код740Гр3")]
        public int Код740Гр3
        {
            // Row 740 goes one level deeper, through ДенСредств.ДенСрВсего, and has all six
            // columns because its second node is ПенсНакоп. Rows 741 to 744 follow with the same
            // six columns from the sibling nodes ДенСрКасса, ДенСрРасСч, ДенСрВалСч and ДенСрПроч.
            // Each value is read independently; nothing here checks that 740 agrees with the sum
            // of 741 to 744.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВсего.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код740Гр4")]
        public int Код740Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВсего.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код740Гр5")]
        public int Код740Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВсего.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код740Гр6")]
        public int Код740Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВсего.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код740Гр7")]
        public int Код740Гр7
        {
            // Гр7 is read only from ПенсНакоп nodes. With ПенсНакоп.НакопНПФ = "300" it yields
            // 300, and if that leaf is absent it yields 0, not an error.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВсего.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код740Гр8")]
        public int Код740Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВсего.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код741Гр3")]
        public int Код741Гр3
        {
            // Row 741 reads ДенСрКасса. As with every integer getter, a null ДенСредств or
            // ДенСрКасса throws rather than yielding 0, because only the leaf string is defaulted.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрКасса.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код741Гр4")]
        public int Код741Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрКасса.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код741Гр5")]
        public int Код741Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрКасса.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код741Гр6")]
        public int Код741Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрКасса.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код741Гр7")]
        public int Код741Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрКасса.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код741Гр8")]
        public int Код741Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрКасса.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код742Гр3")]
        public int Код742Гр3
        {
            // Row 742 reads ДенСрРасСч with the same six-column mapping as 740, with Гр7 coming
            // from ПенсНакоп.НакопНПФ.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрРасСч.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код742Гр4")]
        public int Код742Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрРасСч.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код742Гр5")]
        public int Код742Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрРасСч.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код742Гр6")]
        public int Код742Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрРасСч.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код742Гр7")]
        public int Код742Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрРасСч.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код742Гр8")]
        public int Код742Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрРасСч.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код743Гр3")]
        public int Код743Гр3
        {
            // Row 743 reads ДенСрВалСч. The value is parsed as an integer like every other column,
            // so a fractional amount in this leaf throws FormatException rather than being
            // rounded.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВалСч.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код743Гр4")]
        public int Код743Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВалСч.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код743Гр5")]
        public int Код743Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВалСч.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код743Гр6")]
        public int Код743Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВалСч.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код743Гр7")]
        public int Код743Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВалСч.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код743Гр8")]
        public int Код743Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрВалСч.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код744Гр3")]
        public int Код744Гр3
        {
            // Row 744 reads ДенСрПроч, the last of the named sub-rows under ДенСредств. Its
            // additional entries are exposed separately through Код744Доп below.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрПроч.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код744Гр4")]
        public int Код744Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрПроч.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код744Гр5")]
        public int Код744Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрПроч.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код744Гр6")]
        public int Код744Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрПроч.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код744Гр7")]
        public int Код744Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрПроч.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код744Гр8")]
        public int Код744Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДенСредств.ДенСрПроч.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код744Доп")]
        public List<СтрокаТри> Код744Доп
        {
            // Builds a fresh List<СтрокаТри> on each read by wrapping every element of
            // ДенСредств.ДопНаим, in order. Two reads give two distinct lists, so adding to or
            // removing from a returned list does not change ДопНаим. If ДопНаим holds three
            // entries, the result holds three СтрокаТри in the same order. An empty ДопНаим yields
            // an empty list, while a null ДопНаим makes Select throw ArgumentNullException. ToList
            // runs the projection immediately, so the list reflects ДопНаим as it was at the
            // moment of the read.
            get { return _list4.ОстатокТекОтч.ДенСредств.ДопНаим.Select((ДанПокДоп5П s) => { return new СтрокаТри(s); }).ToList(); }
        }
        [InCameralCheckName("Код750Гр3")]
        public int Код750Гр3
        {
            // Row 750 reads ДебитЗадолж with the five-column ПенсНакопК shape, so it has Гр3 to
            // Гр6 and Гр8 and no Гр7.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДебитЗадолж.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код750Гр4")]
        public int Код750Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДебитЗадолж.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код750Гр5")]
        public int Код750Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДебитЗадолж.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код750Гр6")]
        public int Код750Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДебитЗадолж.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код750Гр8")]
        public int Код750Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ДебитЗадолж.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код760Гр3")]
        public int Код760Гр3
        {
            // Row 760 reads ПрочОбАктив with the same five-column ПенсНакопК shape as 750.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбАктив.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код760Гр4")]
        public int Код760Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбАктив.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код760Гр5")]
        public int Код760Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбАктив.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код760Гр6")]
        public int Код760Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбАктив.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код760Гр8")]
        public int Код760Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбАктив.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код770Гр3")]
        public int Код770Гр3
        {
            // Row 770 reads ОтлНалОбяз and, like 730, exposes only the three ПенсРезерв columns.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОтлНалОбяз.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код770Гр4")]
        public int Код770Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОтлНалОбяз.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код770Гр5")]
        public int Код770Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ОтлНалОбяз.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код780Гр3")]
        public int Код780Гр3
        {
            // Row 780 reads through КредЗадолж.КредЗадолжВс, and row 781 reads the sibling
            // КредЗадолжНал. Both use ПенсНакопК, so each exposes columns 3, 4, 5, 6 and 8 only.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжВс.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код780Гр4")]
        public int Код780Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжВс.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код780Гр5")]
        public int Код780Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжВс.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код780Гр6")]
        public int Код780Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжВс.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код780Гр8")]
        public int Код780Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжВс.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код781Гр3")]
        public int Код781Гр3
        {
            // Row 781 reads КредЗадолжНал. A null КредЗадолж breaks rows 780, 781 and the
            // Код781Доп list at once, because all three pass through it.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжНал.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код781Гр4")]
        public int Код781Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжНал.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код781Гр5")]
        public int Код781Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжНал.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код781Гр6")]
        public int Код781Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжНал.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код781Гр8")]
        public int Код781Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.КредЗадолж.КредЗадолжНал.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код781Доп")]
        public List<СтрокаТри> Код781Доп
        {
            // Same projection as Код744Доп, but over КредЗадолж.ДопНаим, so these additional
            // entries belong with 781 rather than 744. Each read builds a new list, and a null
            // ДопНаим throws ArgumentNullException.
            get { return _list4.ОстатокТекОтч.КредЗадолж.ДопНаим.Select((ДанПокДоп5П s) => { return new СтрокаТри(s);}).ToList(); }
        }
        [InCameralCheckName("Код800Гр3")]
        public int Код800Гр3
        {
            // Row 800 reads ПрочОбяз with the five-column ПенсНакопК shape.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбяз.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код800Гр4")]
        public int Код800Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбяз.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код800Гр5")]
        public int Код800Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбяз.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код800Гр6")]
        public int Код800Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбяз.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код800Гр8")]
        public int Код800Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.ПрочОбяз.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код810Гр3")]
        public int Код810Гр3
        {
            // Row 810 is the last one under ОстатокТекОтч. It reads Отчислен with the five-column
            // ПенсНакопК shape.
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.Отчислен.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код810Гр4")]
        public int Код810Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.Отчислен.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код810Гр5")]
        public int Код810Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.Отчислен.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код810Гр6")]
        public int Код810Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.Отчислен.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код810Гр8")]
        public int Код810Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокТекОтч.Отчислен.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код820Гр3")]
        public int Код820Гр3
        {
            // From here on, every getter mirrors a row above with ОстатокПред in place of
            // ОстатокТекОтч. Row 820 pairs with 700, reading ОстВсего with all six columns.
            // Keeping the two halves consistent means changing a path at both the code and the
            // code minus 120.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОстВсего.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код820Гр4")]
        public int Код820Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОстВсего.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код820Гр5")]
        public int Код820Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОстВсего.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код820Гр6")]
        public int Код820Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОстВсего.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код820Гр7")]
        public int Код820Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОстВсего.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код820Гр8")]
        public int Код820Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОстВсего.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код830Гр3")]
        public int Код830Гр3
        {
            // Row 830 mirrors 710, reading ОстатокПред.ВложМатЦен with columns 3, 4, 5, 6 and 8.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ВложМатЦен.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код830Гр4")]
        public int Код830Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ВложМатЦен.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код830Гр5")]
        public int Код830Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ВложМатЦен.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код830Гр6")]
        public int Код830Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ВложМатЦен.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код830Гр8")]
        public int Код830Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ВложМатЦен.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код840Гр3")]
        public int Код840Гр3
        {
            // Row 840 mirrors 720, reading ОстатокПред.ФинВлож with the ПенсНакопК shape.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ФинВлож.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код840Гр4")]
        public int Код840Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ФинВлож.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код840Гр5")]
        public int Код840Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ФинВлож.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код840Гр6")]
        public int Код840Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ФинВлож.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код840Гр8")]
        public int Код840Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ФинВлож.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код850Гр3")]
        public int Код850Гр3
        {
            // Row 850 mirrors 730, with only the three ПенсРезерв columns of
            // ОстатокПред.ОтложНалАктив.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОтложНалАктив.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код850Гр4")]
        public int Код850Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОтложНалАктив.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код850Гр5")]
        public int Код850Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОтложНалАктив.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код860Гр3")]
        public int Код860Гр3
        {
            // Row 860 mirrors 740, reading ОстатокПред.ДенСредств.ДенСрВсего with all six columns.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВсего.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код860Гр4")]
        public int Код860Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВсего.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код860Гр5")]
        public int Код860Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВсего.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код860Гр6")]
        public int Код860Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВсего.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код860Гр7")]
        public int Код860Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВсего.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код860Гр8")]
        public int Код860Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВсего.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код861Гр3")]
        public int Код861Гр3
        {
            // Row 861 mirrors 741, reading ДенСрКасса under ОстатокПред.ДенСредств.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрКасса.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код861Гр4")]
        public int Код861Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрКасса.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код861Гр5")]
        public int Код861Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрКасса.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код861Гр6")]
        public int Код861Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрКасса.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код861Гр7")]
        public int Код861Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрКасса.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код861Гр8")]
        public int Код861Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрКасса.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код862Гр3")]
        public int Код862Гр3
        {
            // Row 862 mirrors 742, reading ДенСрРасСч under ОстатокПред.ДенСредств.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрРасСч.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код862Гр4")]
        public int Код862Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрРасСч.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код862Гр5")]
        public int Код862Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрРасСч.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код862Гр6")]
        public int Код862Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрРасСч.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код862Гр7")]
        public int Код862Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрРасСч.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код862Гр8")]
        public int Код862Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрРасСч.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код863Гр3")]
        public int Код863Гр3
        {
            // Row 863 mirrors 743, reading ДенСрВалСч under ОстатокПред.ДенСредств.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВалСч.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код863Гр4")]
        public int Код863Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВалСч.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код863Гр5")]
        public int Код863Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВалСч.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код863Гр6")]
        public int Код863Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВалСч.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код863Гр7")]
        public int Код863Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВалСч.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код863Гр8")]
        public int Код863Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрВалСч.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код864Гр3")]
        public int Код864Гр3
        {
            // Row 864 mirrors 744, reading ДенСрПроч under ОстатокПред.ДенСредств.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрПроч.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код864Гр4")]
        public int Код864Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрПроч.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код864Гр5")]
        public int Код864Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрПроч.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код864Гр6")]
        public int Код864Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрПроч.ПенсНакоп.Всего ?? "0"); }
        }
        [InCameralCheckName("Код864Гр7")]
        public int Код864Гр7
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрПроч.ПенсНакоп.НакопНПФ ?? "0"); }
        }
        [InCameralCheckName("Код864Гр8")]
        public int Код864Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДенСредств.ДенСрПроч.ПенсНакоп.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код864Доп")]
        public List<СтрокаТри> Код864Доп
        {
            // Mirrors Код744Доп, projecting ОстатокПред.ДенСредств.ДопНаим into a new list on
            // every read. This list is independent of the one from ОстатокТекОтч, so the two can
            // differ in length.
            get { return _list4.ОстатокПред.ДенСредств.ДопНаим.Select((ДанПокДоп5П s) => { return new СтрокаТри(s); }).ToList(); }
        }
        [InCameralCheckName("Код870Гр3")]
        public int Код870Гр3
        {
            // Row 870 mirrors 750, reading ОстатокПред.ДебитЗадолж with columns 3, 4, 5, 6 and 8.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДебитЗадолж.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код870Гр4")]
        public int Код870Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДебитЗадолж.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код870Гр5")]
        public int Код870Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДебитЗадолж.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код870Гр6")]
        public int Код870Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДебитЗадолж.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код870Гр8")]
        public int Код870Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ДебитЗадолж.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код880Гр3")]
        public int Код880Гр3
        {
            // Row 880 mirrors 760, reading ОстатокПред.ПрочОбАктив.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбАктив.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код880Гр4")]
        public int Код880Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбАктив.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код880Гр5")]
        public int Код880Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбАктив.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код880Гр6")]
        public int Код880Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбАктив.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код880Гр8")]
        public int Код880Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбАктив.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код890Гр3")]
        public int Код890Гр3
        {
            // Row 890 mirrors 770, with only the three ПенсРезерв columns of
            // ОстатокПред.ОтлНалОбяз.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОтлНалОбяз.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код890Гр4")]
        public int Код890Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОтлНалОбяз.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код890Гр5")]
        public int Код890Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ОтлНалОбяз.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код900Гр3")]
        public int Код900Гр3
        {
            // Row 900 mirrors 780, reading ОстатокПред.КредЗадолж.КредЗадолжВс with the ПенсНакопК
            // shape.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжВс.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код900Гр4")]
        public int Код900Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжВс.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код900Гр5")]
        public int Код900Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжВс.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код900Гр6")]
        public int Код900Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжВс.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код900Гр8")]
        public int Код900Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжВс.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код901Гр3")]
        public int Код901Гр3
        {
            // Row 901 mirrors 781, reading КредЗадолжНал under ОстатокПред.КредЗадолж.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжНал.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код901Гр4")]
        public int Код901Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжНал.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код901Гр5")]
        public int Код901Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжНал.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код901Гр6")]
        public int Код901Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжНал.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код901Гр8")]
        public int Код901Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.КредЗадолж.КредЗадолжНал.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код901Доп")]
        public List<СтрокаТри> Код901Доп
        {
            // Mirrors Код781Доп over ОстатокПред.КредЗадолж.ДопНаим. It builds a new list per
            // read, keeps the source order, and throws ArgumentNullException if ДопНаим is null.
            get { return _list4.ОстатокПред.КредЗадолж.ДопНаим.Select((ДанПокДоп5П s) => { return new СтрокаТри(s); }).ToList(); }
        }
        [InCameralCheckName("Код920Гр3")]
        public int Код920Гр3
        {
            // Row 920 mirrors 800, reading ОстатокПред.ПрочОбяз.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбяз.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код920Гр4")]
        public int Код920Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбяз.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код920Гр5")]
        public int Код920Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбяз.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код920Гр6")]
        public int Код920Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбяз.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код920Гр8")]
        public int Код920Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.ПрочОбяз.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код930Гр3")]
        public int Код930Гр3
        {
            // Row 930 mirrors 810 and is the last code. It reads ОстатокПред.Отчислен with columns
            // 3, 4, 5, 6 and 8.
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.Отчислен.ПенсРезерв.Всего ?? "0"); }
        }
        [InCameralCheckName("Код930Гр4")]
        public int Код930Гр4
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.Отчислен.ПенсРезерв.РазмНПФСам ?? "0"); }
        }
        [InCameralCheckName("Код930Гр5")]
        public int Код930Гр5
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.Отчислен.ПенсРезерв.РазмДовУпр ?? "0"); }
        }
        [InCameralCheckName("Код930Гр6")]
        public int Код930Гр6
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.Отчислен.ПенсНакопК.Всего ?? "0"); }
        }
        [InCameralCheckName("Код930Гр8")]
        public int Код930Гр8
        {
            get { return XmlConvert.ToInt32(_list4.ОстатокПред.Отчислен.ПенсНакопК.НакопДовУпр ?? "0"); }
        }
        #endregion
    }
}
