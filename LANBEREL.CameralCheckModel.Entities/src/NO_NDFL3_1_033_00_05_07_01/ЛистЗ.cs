using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Rows are numbered 010 to 430 in steps of ten. Each carries an attribute name of the form
    /// пп_group-position, where the group counts the source groups in the order they appear below
    /// and the position restarts at 1 in each group. For example, Строка080 is the first row of the
    /// second group and so is tagged пп_2-1.
    /// </summary>
    public class ЛистЗ
    {
        /// <summary>
        /// The wrapped source; the class holds no other state, and every row getter dereferences
        /// it.
        /// </summary>
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБ _cb;

        /// <summary>
        /// The argument is stored as given with no check, so a null here surfaces only when a row
        /// getter first dereferences _cb.
        /// </summary>
        public ЛистЗ(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБ cb)
        {
            _cb = cb;
        }

        [InCameralCheckName("пп_1-1")]
        public double Строка010{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОрг.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_1-2")]
        public double Строка020{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОрг.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_1-3")]
        public double Строка030{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОрг.With(d => d.УбытРезСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_1-4")]
        public double Строка040{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОрг.With(d => d.УбытУчРасчДох)   ?? "0"); }
        }
        [InCameralCheckName("пп_1-5")]
        public double Строка050{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОрг.With(d => d.УбытСовОперВыч)   ?? "0"); }
        }
        [InCameralCheckName("пп_1-6")]
        public double Строка060{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОрг.With(d => d.УбытОперЦБВыч)   ?? "0"); }
        }
        [InCameralCheckName("пп_1-7")]
        public double Строка070{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОрг.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        /// <summary>
        /// The second group exposes four fields and has no counterpart to УбытРезСовОпер, so its
        /// positions do not line up with the first group's: пп_2-3 reads УбытУчРасчДох, which is
        /// пп_1-4 above.
        /// </summary>
        [InCameralCheckName("пп_2-1")]
        public double Строка080{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОргНеОрг.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_2-2")]
        public double Строка090{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОргНеОрг.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_2-3")]
        public double Строка100{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОргНеОрг.With(d => d.УбытУчРасчДох)   ?? "0"); }
        }
        [InCameralCheckName("пп_2-4")]
        public double Строка110{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБОргНеОрг.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        /// <summary>
        /// The third group reads only ДохСовОпер, РасхСовОпер and НалДохРезОпер; НалДохРезОпер is
        /// the last row of each of the first eight groups.
        /// </summary>
        [InCameralCheckName("пп_3-1")]
        public double Строка120{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБНеОрг.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_3-2")]
        public double Строка130{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБНеОрг.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_3-3")]
        public double Строка140{
            get { return XmlConvert.ToDouble(_cb.ДохОперЦБНеОрг.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        /// <summary>
        /// In the fourth group the УбытУчРасчДох field is split into separate ФИ and ЦБ variants,
        /// rows 180 and 190, and УбытПрмВыч appears in place of the first group's two Выч fields.
        /// </summary>
        [InCameralCheckName("пп_4-1")]
        public double Строка150{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргЦБ.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_4-2")]
        public double Строка160{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргЦБ.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_4-3")]
        public double Строка170{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргЦБ.With(d => d.УбытРезСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_4-4")]
        public double Строка180{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргЦБ.With(d => d.УбытУчРасчДохФИ)   ?? "0"); }
        }
        [InCameralCheckName("пп_4-5")]
        public double Строка190{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргЦБ.With(d => d.УбытУчРасчДохЦБ)   ?? "0"); }
        }
        [InCameralCheckName("пп_4-6")]
        public double Строка200{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргЦБ.With(d => d.УбытПрмВыч)   ?? "0"); }
        }
        [InCameralCheckName("пп_4-7")]
        public double Строка210{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргЦБ.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        /// <summary>
        /// The fifth group reuses the unsplit УбытУчРасчДох field, so it has six rows against the
        /// fourth group's seven.
        /// </summary>
        [InCameralCheckName("пп_5-1")]
        public double Строка220{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргНеЦБ.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_5-2")]
        public double Строка230{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргНеЦБ.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_5-3")]
        public double Строка240{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргНеЦБ.With(d => d.УбытРезСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_5-4")]
        public double Строка250{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргНеЦБ.With(d => d.УбытУчРасчДох)   ?? "0"); }
        }
        [InCameralCheckName("пп_5-5")]
        public double Строка260{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргНеЦБ.With(d => d.УбытПрмВыч)   ?? "0"); }
        }
        [InCameralCheckName("пп_5-6")]
        public double Строка270{
            get { return XmlConvert.ToDouble(_cb.ДохФИССОргНеЦБ.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_6-1")]
        public double Строка280{
            get { return XmlConvert.ToDouble(_cb.ДохФИССНеОрг.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_6-2")]
        public double Строка290{
            get { return XmlConvert.ToDouble(_cb.ДохФИССНеОрг.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_6-3")]
        public double Строка300{
            get { return XmlConvert.ToDouble(_cb.ДохФИССНеОрг.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        /// <summary>
        /// Groups 7 and 8 have the same three-field shape as groups 3 and 6, each read from its own
        /// source group.
        /// </summary>
        [InCameralCheckName("пп_7-1")]
        public double Строка310{
            get { return XmlConvert.ToDouble(_cb.ДохРЕПО.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_7-2")]
        public double Строка320{
            get { return XmlConvert.ToDouble(_cb.ДохРЕПО.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_7-3")]
        public double Строка330{
            get { return XmlConvert.ToDouble(_cb.ДохРЕПО.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_8-1")]
        public double Строка340{
            get { return XmlConvert.ToDouble(_cb.ДохЗаймЦБ.With(d => d.ДохСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_8-2")]
        public double Строка350{
            get { return XmlConvert.ToDouble(_cb.ДохЗаймЦБ.With(d => d.РасхСовОпер)   ?? "0"); }
        }
        [InCameralCheckName("пп_8-3")]
        public double Строка360{
            get { return XmlConvert.ToDouble(_cb.ДохЗаймЦБ.With(d => d.НалДохРезОпер)   ?? "0"); }
        }
        /// <summary>
        /// Groups 9 and 10 read the same two field names, УбытОперЦБ and УбытФинИнсСС, from two
        /// different source groups, УбытПредПер and УбытПрхПер. Pointing a row at the other source
        /// group changes which values it returns without any compile error.
        /// </summary>
        [InCameralCheckName("пп_9-1")]
        public double Строка370{
            get { return XmlConvert.ToDouble(_cb.УбытПредПер.With(d => d.УбытОперЦБ)   ?? "0"); }
        }
        [InCameralCheckName("пп_9-2")]
        public double Строка380{
            get { return XmlConvert.ToDouble(_cb.УбытПредПер.With(d => d.УбытФинИнсСС)   ?? "0"); }
        }
        [InCameralCheckName("пп_10-1")]
        public double Строка390{
            get { return XmlConvert.ToDouble(_cb.УбытПрхПер.With(d => d.УбытОперЦБ)   ?? "0"); }
        }
        [InCameralCheckName("пп_10-2")]
        public double Строка400{
            get { return XmlConvert.ToDouble(_cb.УбытПрхПер.With(d => d.УбытФинИнсСС)   ?? "0"); }
        }
        /// <summary>
        /// The closing rows read stored totals from ИтогСовОпер. Nothing here sums the rows above,
        /// so these values can differ from any sum of those rows.
        /// </summary>
        [InCameralCheckName("пп_11-1")]
        public double Строка410{
            get { return XmlConvert.ToDouble(_cb.ИтогСовОпер.With(d => d.ОбщПолучДох)   ?? "0"); }
        }
        [InCameralCheckName("пп_11-2")]
        public double Строка420{
            get { return XmlConvert.ToDouble(_cb.ИтогСовОпер.With(d => d.ОбщНалогДох)   ?? "0"); }
        }
        [InCameralCheckName("пп_11-3")]
        public double Строка430{
            get { return XmlConvert.ToDouble(_cb.ИтогСовОпер.With(d => d.РасхПрмВыч)   ?? "0"); }
        }
    }
}
