/*
 * Exposes the numeric cells of a ФайлДокументПрилБалансНПФ object as integer properties named by
 * row and column code, each tagged with an InCameralCheckName attribute whose text equals the
 * member name. Each Код…Гр… property walks a fixed path from the wrapped object down to one string
 * leaf, turns a null leaf into "0" and parses it with XmlConvert.ToInt32 at the moment it is read.
 * Four Доп properties instead project a repeated ДопНаим collection into new Строка or СтрокаДва
 * wrappers. Nothing is cached, so every read parses or projects again from the wrapped object.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF5_1_052_00_05_03_01
{
    using System.Collections.Generic;
    using System.Linq;
    using Attributes;

    /// <summary>
    /// The only state is the wrapped object, and every property is read-only and computed on
    /// access. In the ДвижИмущРез rows 200 to 290, columns 3, 4, 5 and 6 read the СумНач, Увелич,
    /// Уменьш and СумКон leaves of one node. In the ПенсНакоп rows 400 to 500, columns 3 and 4 read
    /// СумТек and СумПред.
    /// </summary>
    public class Лист2
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, since it is readonly; every
        /// getter starts its path here.
        /// </summary>
        readonly ФайлДокументПрилБалансНПФ _list2;

        /// <summary>
        /// Stores the argument as given, with no null check. A null list2 is accepted here and only
        /// surfaces as a NullReferenceException on the first property read.
        /// </summary>
        public Лист2(ФайлДокументПрилБалансНПФ list2)
        {
            _list2 = list2;
        }

        #region раздел 2

        /// <summary>
        /// Reads the ДвижИмущРез.ДохВлож.СумНач path. The ?? replaces only a null leaf with "0", so
        /// a missing value reads as 0, while ДвижИмущРез and ДохВлож are dereferenced without a
        /// check. XmlConvert.ToInt32 uses the culture-independent XML integer rules: surrounding
        /// whitespace and a leading sign are accepted, so " -15 " gives -15. Text such as "12.5"
        /// throws FormatException, and "2147483648" throws OverflowException. The same steps apply
        /// to every Гр property below.
        /// </summary>
        [InCameralCheckName("Код200Гр3")]
        public int Код200Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.СумНач ?? "0"); }
        }

        /// <summary>
        /// Column 4 of row 200 reads Увелич from the same ДохВлож node as Код200Гр3; only the leaf
        /// differs.
        /// </summary>
        [InCameralCheckName("Код200Гр4")]
        public int Код200Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Увелич ?? "0"); }
        }

        /// <summary>
        /// Column 5 reads Уменьш. A null here gives 0 rather than an exception, exactly as for the
        /// other columns.
        /// </summary>
        [InCameralCheckName("Код200Гр5")]
        public int Код200Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Уменьш ?? "0");}
        }

        /// <summary>
        /// Column 6 reads СумКон, the last of the four leaves used by every ДвижИмущРез row.
        /// </summary>
        [InCameralCheckName("Код200Гр6")]
        public int Код200Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.СумКон ?? "0"); }
        }

        /// <summary>
        /// Rows 210, 220 and 230 go one level deeper, into the Здания, ЗемУчаст and Прочее children
        /// of ДохВлож, with the same column-to-leaf mapping as row 200. For example, if
        /// Здания.Увелич is null, Код210Гр4 returns 0; if it holds "1500", it returns 1500.
        /// </summary>
        [InCameralCheckName("Код210Гр3")]
        public int Код210Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Здания.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код210Гр4")]
        public int Код210Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Здания.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код210Гр5")]
        public int Код210Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Здания.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код210Гр6")]
        public int Код210Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Здания.СумКон ?? "0"); }
        }

        /// <summary>
        /// ЗемУчаст is dereferenced directly, so if that node is null, each Код220 property throws
        /// instead of returning 0.
        /// </summary>
        [InCameralCheckName("Код220Гр3")]
        public int Код220Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.ЗемУчаст.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код220Гр4")]
        public int Код220Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.ЗемУчаст.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код220Гр5")]
        public int Код220Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.ЗемУчаст.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код220Гр6")]
        public int Код220Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.ЗемУчаст.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 230 reads ДохВлож.Прочее. This is a different node from the ФинВлож.Прочее read by
        /// row 290, although both children share the name Прочее.
        /// </summary>
        [InCameralCheckName("Код230Гр3")]
        public int Код230Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Прочее.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код230Гр4")]
        public int Код230Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Прочее.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код230Гр5")]
        public int Код230Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Прочее.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код230Гр6")]
        public int Код230Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ДохВлож.Прочее.СумКон ?? "0"); }
        }

        /// <summary>
        /// Builds a new List on every read by wrapping each ДопНаим element of ДохВлож in a new
        /// СтрокаДва, in source order. An empty ДопНаим gives an empty list. A null ДопНаим makes
        /// Select throw ArgumentNullException, because no default applies here. Adding to or
        /// removing from the returned list leaves ДопНаим unchanged.
        /// </summary>
        [InCameralCheckName("Код230Доп")]
        public List<СтрокаДва> Код230Доп
        {
            get { return _list2.ДвижИмущРез.ДохВлож.ДопНаим.Select(s => new СтрокаДва(s)).ToList(); }
        }

        /// <summary>
        /// Row 240 switches from ДохВлож to ФинВлож and reads that node's own four leaves. Rows 250
        /// to 290 then read its children.
        /// </summary>
        [InCameralCheckName("Код240Гр3")]
        public int Код240Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код240Гр4")]
        public int Код240Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код240Гр5")]
        public int Код240Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код240Гр6")]
        public int Код240Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 250 reads ГосЦенБум under ФинВлож. Rows 251 and 252 read its Долгосроч and
        /// Краткосроч children.
        /// </summary>
        [InCameralCheckName("Код250Гр3")]
        public int Код250Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код250Гр4")]
        public int Код250Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код250Гр5")]
        public int Код250Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код250Гр6")]
        public int Код250Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 251 sits three nodes below ДвижИмущРез before the leaf. A null at ФинВлож, ГосЦенБум
        /// or Долгосроч raises NullReferenceException rather than yielding 0.
        /// </summary>
        [InCameralCheckName("Код251Гр3")]
        public int Код251Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Долгосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код251Гр4")]
        public int Код251Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Долгосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код251Гр5")]
        public int Код251Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Долгосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код251Гр6")]
        public int Код251Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Долгосроч.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 252 mirrors row 251 but reads the Краткосроч child of ГосЦенБум.
        /// </summary>
        [InCameralCheckName("Код252Гр3")]
        public int Код252Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Краткосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код252Гр4")]
        public int Код252Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Краткосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код252Гр5")]
        public int Код252Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Краткосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код252Гр6")]
        public int Код252Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ГосЦенБум.Краткосроч.СумКон ?? "0"); }
        }

        /// <summary>
        /// Rows 260 to 262 repeat the parent, Долгосроч and Краткосроч pattern of rows 250 to 252,
        /// but under ВклУстКап.
        /// </summary>
        [InCameralCheckName("Код260Гр3")]
        public int Код260Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код260Гр4")]
        public int Код260Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код260Гр5")]
        public int Код260Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код260Гр6")]
        public int Код260Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 261 reads ВклУстКап.Долгосроч, with the usual column 3 to 6 leaves.
        /// </summary>
        [InCameralCheckName("Код261Гр3")]
        public int Код261Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Долгосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код261Гр4")]
        public int Код261Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Долгосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код261Гр5")]
        public int Код261Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Долгосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код261Гр6")]
        public int Код261Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Долгосроч.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 262 reads ВклУстКап.Краткосроч.
        /// </summary>
        [InCameralCheckName("Код262Гр3")]
        public int Код262Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Краткосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код262Гр4")]
        public int Код262Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Краткосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код262Гр5")]
        public int Код262Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Краткосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код262Гр6")]
        public int Код262Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ВклУстКап.Краткосроч.СумКон ?? "0"); }
        }
        /// <summary>
        /// Rows 270 to 272 apply the same three-row pattern to ЦенБумДр and its Долгосроч and
        /// Краткосроч children.
        /// </summary>
        [InCameralCheckName("Код270Гр3")]
        public int Код270Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код270Гр4")]
        public int Код270Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код270Гр5")]
        public int Код270Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код270Гр6")]
        public int Код270Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 271 reads ЦенБумДр.Долгосроч.
        /// </summary>
        [InCameralCheckName("Код271Гр3")]
        public int Код271Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Долгосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код271Гр4")]
        public int Код271Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Долгосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код271Гр5")]
        public int Код271Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Долгосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код271Гр6")]
        public int Код271Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Долгосроч.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 272 reads ЦенБумДр.Краткосроч.
        /// </summary>
        [InCameralCheckName("Код272Гр3")]
        public int Код272Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Краткосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код272Гр4")]
        public int Код272Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Краткосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код272Гр5")]
        public int Код272Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Краткосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код272Гр6")]
        public int Код272Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.ЦенБумДр.Краткосроч.СумКон ?? "0"); }
        }

        /// <summary>
        /// Rows 280 to 282 apply the same three-row pattern to БанкВл and its Долгосроч and
        /// Краткосроч children.
        /// </summary>
        [InCameralCheckName("Код280Гр3")]
        public int Код280Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код280Гр4")]
        public int Код280Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код280Гр5")]
        public int Код280Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код280Гр6")]
        public int Код280Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 281 reads БанкВл.Долгосроч.
        /// </summary>
        [InCameralCheckName("Код281Гр3")]
        public int Код281Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Долгосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код281Гр4")]
        public int Код281Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Долгосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код281Гр5")]
        public int Код281Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Долгосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код281Гр6")]
        public int Код281Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Долгосроч.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 282 reads БанкВл.Краткосроч.
        /// </summary>
        [InCameralCheckName("Код282Гр3")]
        public int Код282Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Краткосроч.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код282Гр4")]
        public int Код282Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Краткосроч.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код282Гр5")]
        public int Код282Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Краткосроч.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код282Гр6")]
        public int Код282Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.БанкВл.Краткосроч.СумКон ?? "0"); }
        }

        /// <summary>
        /// Row 290 reads the Прочее child of ФинВлож, not the ДохВлож.Прочее used by row 230.
        /// </summary>
        [InCameralCheckName("Код290Гр3")]
        public int Код290Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.Прочее.СумНач ?? "0"); }
        }

        [InCameralCheckName("Код290Гр4")]
        public int Код290Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.Прочее.Увелич ?? "0"); }
        }

        [InCameralCheckName("Код290Гр5")]
        public int Код290Гр5
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.Прочее.Уменьш ?? "0"); }
        }

        [InCameralCheckName("Код290Гр6")]
        public int Код290Гр6
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ДвижИмущРез.ФинВлож.Прочее.СумКон ?? "0"); }
        }

        /// <summary>
        /// This is the same projection as Код230Доп, but over ФинВлож.ДопНаим. Each read returns a
        /// fresh list of new СтрокаДва objects, and a null ДопНаим throws ArgumentNullException.
        /// </summary>
        [InCameralCheckName("Код290Доп")]
        public List<СтрокаДва> Код290Доп
        {
            get { return _list2.ДвижИмущРез.ФинВлож.ДопНаим.Select(s => new СтрокаДва(s)).ToList(); }
        }

        /// <summary>
        /// From row 400 on, the root is ПенсНакоп and each row has only two columns: Гр3 reads
        /// СумТек and Гр4 reads СумПред. A null leaf still becomes "0" before parsing.
        /// </summary>
        [InCameralCheckName("Код400Гр3")]
        public int Код400Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.ОстНачОтч.СумТек ?? "0"); }
        }

        /// <summary>
        /// Column 4 reads СумПред of the same ОстНачОтч node as Код400Гр3.
        /// </summary>
        [InCameralCheckName("Код400Гр4")]
        public int Код400Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.ОстНачОтч.СумПред ?? "0"); }
        }


        /// <summary>
        /// Row 410 reads the totals held on Поступило itself. Rows 420, 430 and 440 read its
        /// ПенсФондРФ, ПредСтрах and ДохИнвест children.
        /// </summary>
        [InCameralCheckName("Код410Гр3")]
        public int Код410Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код410Гр4")]
        public int Код410Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.СумПред ?? "0"); }
        }

        /// <summary>
        /// Поступило and Направлено each have a child named ПенсФондРФ. Row 420 reads the one under
        /// Поступило, and row 480 reads the one under Направлено.
        /// </summary>
        [InCameralCheckName("Код420Гр3")]
        public int Код420Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.ПенсФондРФ.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код420Гр4")]
        public int Код420Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.ПенсФондРФ.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код430Гр3")]
        public int Код430Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.ПредСтрах.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код430Гр4")]
        public int Код430Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.ПредСтрах.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код440Гр3")]
        public int Код440Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.ДохИнвест.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код440Гр4")]
        public int Код440Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Поступило.ДохИнвест.СумПред ?? "0"); }
        }

        /// <summary>
        /// Wraps each Поступило.ДопНаим element in a new Строка, not the СтрокаДва used by
        /// Код230Доп and Код290Доп. Callers must therefore handle the element type of the property
        /// they read. A new list is built on each read, and a null ДопНаим throws
        /// ArgumentNullException.
        /// </summary>
        [InCameralCheckName("Код440Доп")]
        public List<Строка> Код440Доп
        {
            get { return _list2.ПенсНакоп.Поступило.ДопНаим.Select(s => new Строка(s)).ToList(); }
        }

        /// <summary>
        /// Row 450 reads the totals held on Направлено. Rows 460 to 490 read its ВыплНЧПенс,
        /// ВыплПрав, ПенсФондРФ and ПенсФондНегос children.
        /// </summary>
        [InCameralCheckName("Код450Гр3")]
        public int Код450Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код450Гр4")]
        public int Код450Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код460Гр3")]
        public int Код460Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ВыплНЧПенс.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код460Гр4")]
        public int Код460Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ВыплНЧПенс.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код470Гр3")]
        public int Код470Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ВыплПрав.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код470Гр4")]
        public int Код470Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ВыплПрав.СумПред ?? "0"); }
        }

        /// <summary>
        /// Row 480 reads Направлено.ПенсФондРФ, which is separate from the Поступило.ПенсФондРФ
        /// read by row 420.
        /// </summary>
        [InCameralCheckName("Код480Гр3")]
        public int Код480Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ПенсФондРФ.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код480Гр4")]
        public int Код480Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ПенсФондРФ.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код490Гр3")]
        public int Код490Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ПенсФондНегос.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код490Гр4")]
        public int Код490Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.Направлено.ПенсФондНегос.СумПред ?? "0"); }
        }

        /// <summary>
        /// This is the same projection as Код440Доп, but over Направлено.ДопНаим, and it produces a
        /// fresh list of Строка on every read.
        /// </summary>
        [InCameralCheckName("Код490Доп")]
        public List<Строка> Код490Доп
        {
            get { return _list2.ПенсНакоп.Направлено.ДопНаим.Select(s => new Строка(s)).ToList(); }
        }

        /// <summary>
        /// Row 500 reads ОстКонОтч, the sibling of the ОстНачОтч node read by row 400, with the
        /// same two-column mapping.
        /// </summary>
        [InCameralCheckName("Код500Гр3")]
        public int Код500Гр3
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.ОстКонОтч.СумТек ?? "0"); }
        }

        [InCameralCheckName("Код500Гр4")]
        public int Код500Гр4
        {
            get { return System.Xml.XmlConvert.ToInt32(_list2.ПенсНакоп.ОстКонОтч.СумПред ?? "0"); }
        }

        #endregion
    }
}
