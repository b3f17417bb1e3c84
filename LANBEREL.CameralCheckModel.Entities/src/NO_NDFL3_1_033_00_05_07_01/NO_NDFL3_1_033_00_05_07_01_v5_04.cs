using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Title page view. Every getter dereferences _ndfl.Документ, so the object passed in and its
    /// Документ must both be non-null by the time a property is read, or the read throws
    /// NullReferenceException. The constructor does not check this.
    /// </summary>
    public class ТитульныйЛист
    {
        /// <summary>
        /// Only a reference is held. A change made to the underlying object after construction
        /// shows up in the next read.
        /// </summary>
        private NO_NDFL3_1_033_00_05_07_01 _ndfl;

        public ТитульныйЛист(NO_NDFL3_1_033_00_05_07_01 ndfl)
        {
            _ndfl = ndfl;
        }

        [InCameralCheckName("НалоговыйПериод")]
        public string НалоговыйПериод
        {
            get
            {
                // Период is passed through untouched, with no format check. Only null is replaced,
                // so callers always get a string.
                return _ndfl.Документ.Период ?? String.Empty;
            }
        }

        [InCameralCheckName("ОтчетныйГод")]
        public int ОтчетныйГод
        {
            get
            {
                // The 0 start value is what a failed parse returns. A null, blank, non-numeric or
                // out-of-range ОтчетГод therefore all read as 0, the same as an explicit "0".
                int result = 0;

                // With the default integer style, surrounding spaces and a leading sign are
                // accepted, so " 5 " reads as 5. Text such as "5a" or "5.0" fails and stays 0.
                int.TryParse(_ndfl.Документ.ОтчетГод, out result);

                return result;
            }
        }
        [InCameralCheckName("НомерКорректировки")]
        public string НомерКорректировки {
            get
            {
                // НомКорр stays text rather than being parsed, so leading zeros survive and "0"
                // and "00" remain different values.
                return _ndfl.Документ.НомКорр ?? String.Empty;
            }
        }
    }

    /// <summary>
    /// Section view over the ФайлДокументНДФЛ3ИтогУплВозвНалБаза13 node. Строка010 to Строка050 are
    /// Double amounts and Строка060 to Строка110 are int amounts. The two groups handle bad input
    /// differently: a Double getter throws FormatException, while an int getter quietly returns 0.
    /// </summary>
    public class Раздел1
    {
        private ФайлДокументНДФЛ3ИтогУплВозвНалБаза13 _nBase;

        public Раздел1(ФайлДокументНДФЛ3ИтогУплВозвНалБаза13 nBase)
        {
            _nBase = nBase;
        }

        [InCameralCheckName("Строка010")]
        public Double Строка010
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщ ?? "0");
            }
        }
        [InCameralCheckName("Строка020")]
        public Double Строка020
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщНеНал ?? "0");
            }
        }
        [InCameralCheckName("Строка030")]
        public Double Строка030
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщНал ?? "0");
            }
        }
        [InCameralCheckName("Строка040")]
        public Double Строка040
        {
            get
            {
                // Reads РасхВычОбщ. The matching line in Раздел2 reads РасхОбщ instead, so the two
                // sections are not interchangeable even where line numbers match.
                return XmlConvert.ToDouble(_nBase.РасхВычОбщ ?? "0");
            }
        }
        [InCameralCheckName("Строка050")]
        public Double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.НалБаза ?? "0");
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                // A fractional value fails int.TryParse. "1500.00" gives 0, not 1500, so
                // whole-number fields must arrive without a decimal part.
                int result = 0;

                // A value above int.MaxValue, such as "3000000000", also fails the parse and reads
                // as 0 rather than throwing.
                int.TryParse(_nBase.Исчисл, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УдержОбщ, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка075")]
        public int Строка075
        {
            get
            {
                int result = 0;

                // Строка075 exists only in this section. The other sections jump from 070 to 080
                // or stop earlier.
                int.TryParse(_nBase.УплФактАв, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УплФиксирАв, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УплИно, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                int result = 0;

                // ПодлВозв and ПодлУпл are read the same way in every section, but they sit under
                // different line numbers: 100/110 here, 080/090 in Раздел2, 070/080 in Раздел3,
                // 060/070 in Раздел4 and 050/060 in Раздел5.
                int.TryParse(_nBase.ПодлВозв, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлУпл, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// Same pattern as Раздел1, over the ФайлДокументНДФЛ3ИтогУплВозвНалБаза30 node, with nine
    /// lines. There are no advance-payment or foreign-tax lines, so the refund and payable fields
    /// move up to Строка080 and Строка090.
    /// </summary>
    public class Раздел2
    {
        private ФайлДокументНДФЛ3ИтогУплВозвНалБаза30 _nBase;

        public Раздел2(ФайлДокументНДФЛ3ИтогУплВозвНалБаза30 nBase)
        {
            _nBase = nBase;
        }

        [InCameralCheckName("Строка010")]
        public Double Строка010
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщ ?? "0");
            }
        }
        [InCameralCheckName("Строка020")]
        public Double Строка020
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщНеНал ?? "0");
            }
        }
        [InCameralCheckName("Строка030")]
        public Double Строка030
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщНал ?? "0");
            }
        }
        [InCameralCheckName("Строка040")]
        public Double Строка040
        {
            get
            {
                // РасхОбщ is read here where Раздел1 reads РасхВычОбщ. Copying a getter between
                // the two sections needs the field name checked.
                return XmlConvert.ToDouble(_nBase.РасхОбщ ?? "0");
            }
        }
        [InCameralCheckName("Строка050")]
        public Double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.НалБаза ?? "0");
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.Исчисл, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УдержОбщ, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлВозв, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлУпл, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// View over the ФайлДокументНДФЛ3ИтогУплВозвНалБаза35 node. It has no expense line, so НалБаза
    /// lands on Строка030 and the int lines start at Строка040.
    /// </summary>
    public class Раздел3
    {
        private ФайлДокументНДФЛ3ИтогУплВозвНалБаза35 _nBase;

        public Раздел3(ФайлДокументНДФЛ3ИтогУплВозвНалБаза35 nBase)
        {
            _nBase = nBase;
        }

        [InCameralCheckName("Строка010")]
        public Double Строка010
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщ ?? "0");
            }
        }
        [InCameralCheckName("Строка020")]
        public Double Строка020
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщНеНал ?? "0");
            }
        }
        [InCameralCheckName("Строка030")]
        public Double Строка030
        {
            get
            {
                // Строка030 here is the tax base, not taxable income as in Раздел1 and Раздел2.
                // The same line number does not mean the same field across sections.
                return XmlConvert.ToDouble(_nBase.НалБаза ?? "0");
            }
        }
        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.Исчисл, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УдержОбщ, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка051")]
        public int Строка051
        {
            get
            {
                int result = 0;

                // Строка051 reads УдержОбщЛиш, a field only this section exposes. It sits between
                // 050 and 060 without shifting the lines after it.
                int.TryParse(_nBase.УдержОбщЛиш, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УплИно, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлВозв, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлУпл, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// View over the ФайлДокументНДФЛ3ИтогУплВозвНалБаза9 node. Only two Double lines, ДоходОбщ and
    /// НалБаза, come before the int lines, so Исчисл is Строка030 here.
    /// </summary>
    public class Раздел4
    {
        private ФайлДокументНДФЛ3ИтогУплВозвНалБаза9 _nBase;

        public Раздел4(ФайлДокументНДФЛ3ИтогУплВозвНалБаза9 nBase)
        {
            _nBase = nBase;
        }

        [InCameralCheckName("Строка010")]
        public Double Строка010
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщ ?? "0");
            }
        }
        [InCameralCheckName("Строка020")]
        public Double Строка020
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.НалБаза ?? "0");
            }
        }
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.Исчисл, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УдержОбщ, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int result = 0;

                // УплИно appears in Раздел1, Раздел3 and this section, but not in Раздел2 or
                // Раздел5.
                int.TryParse(_nBase.УплИно, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлВозв, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлУпл, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// View over the ФайлДокументНДФЛ3ИтогУплВозвНалБаза15 node, with the same two Double lines as
    /// Раздел4 but no УплИно line. ПодлВозв and ПодлУпл are therefore Строка050 and Строка060.
    /// </summary>
    public class Раздел5
    {
        private ФайлДокументНДФЛ3ИтогУплВозвНалБаза15 _nBase;

        public Раздел5(ФайлДокументНДФЛ3ИтогУплВозвНалБаза15 nBase)
        {
            _nBase = nBase;
        }

        [InCameralCheckName("Строка010")]
        public Double Строка010
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.ДоходОбщ ?? "0");
            }
        }
        [InCameralCheckName("Строка020")]
        public Double Строка020
        {
            get
            {
                return XmlConvert.ToDouble(_nBase.НалБаза ?? "0");
            }
        }
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.Исчисл, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.УдержОбщ, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлВозв, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int result = 0;

                int.TryParse(_nBase.ПодлУпл, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// View over the ФайлДокументНДФЛ3ПодлУплВозв node. The code fields are returned as raw strings
    /// and the two sums as ints.
    /// </summary>
    public class Раздел6
    {
        private ФайлДокументНДФЛ3ПодлУплВозв _upl;

        public Раздел6(ФайлДокументНДФЛ3ПодлУплВозв upl)
        {
            _upl = upl;
        }

        [InCameralCheckName("Строка010")]
        public string Строка010
        {
            get
            {
                // ПрУплВозв is returned without checking it against any set of allowed values.
                // Only null is replaced.
                return _upl.ПрУплВозв ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка020")]
        public string Строка020
        {
            get
            {
                // КБК and ОКАТО are kept as text, so leading zeros in these codes survive.
                return _upl.КБК ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка030")]
        public string Строка030
        {
            get
            {
                return _upl.ОКАТО ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                int result = 0;

                // A leading minus sign is accepted, so "-100" reads as -100. Only a failed parse
                // gives 0.
                int.TryParse(_upl.ПодлУпл, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int result = 0;

                int.TryParse(_upl.ПодлВозв, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// Sheet view over the ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФ node. It combines
    /// per-item rows, exposed through Расчеты, with sheet-level totals whose attribute names follow
    /// the пп_ scheme rather than Строка.
    /// </summary>
    public class ЛистА
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФ _istRf;

        public ЛистА(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФ istRf)
        {
            _istRf = istRf;
        }

        [InCameralCheckName("Расчеты")]
        public List<ЛистАPасчет> Расчеты
        {
            get
            {
                // A new list of new ЛистАPасчет wrappers is built on every read, so two reads give
                // two distinct lists over the same nodes, and edits to a returned list do not
                // reach РасчДохНал. Source order is kept. An empty РасчДохНал gives an empty list,
                // while a null one makes Select throw ArgumentNullException.
                return _istRf.РасчДохНал.Select(r =>
                {
                    return new ЛистАPасчет(r);
                }).ToList();
            }
        }
        [InCameralCheckName("Строка001")]
        public int Строка001
        {
            get
            {
                int result = 0;

                // Ставка is parsed as an int, so "13" gives 13 but "13.5" gives 0.
                int.TryParse(_istRf.Ставка, out result);

                return result;
            }
        }
        /// <summary>
        /// The attribute text and the property name do not match here, and they are independent.
        /// Renaming the property leaves "пп_2-1" in place, and changing the attribute leaves the
        /// property name in place.
        /// </summary>
        [InCameralCheckName("пп_2-1")]
        public Double Строка080
        {
            get
            {
                return XmlConvert.ToDouble(_istRf.ДоходОбщ ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2")]
        public Double Строка090
        {
            get
            {
                return XmlConvert.ToDouble(_istRf.ДоходОблОбщ ?? "0");
            }
        }
        [InCameralCheckName("пп_2-3")]
        public int Строка100
        {
            get
            {
                int result = 0;

                int.TryParse(_istRf.НалИсчислИт, out result);

                return result;
            }
        }
        [InCameralCheckName("пп_2-4")]
        public int Строка110
        {
            get
            {
                int result = 0;

                int.TryParse(_istRf.НалУдержИт, out result);

                return result;
            }
        }
        [InCameralCheckName("пп_2-5")]
        public int Строка120
        {
            get
            {
                int result = 0;

                int.TryParse(_istRf.НалУплФАП, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// Wraps one РасчДохНал item produced by ЛистА.Расчеты. Its ОКАТО is text and its amounts
    /// follow the same Double and int split as the sections.
    /// </summary>
    public class ЛистАPасчет
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФРасчДохНал _dohNal;

        public ЛистАPасчет(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФРасчДохНал dohNal)
        {
            _dohNal = dohNal;
        }

        [InCameralCheckName("ОКАТО")]
        public string ОКАТО
        {
            get
            {
                return _dohNal.ОКАТО ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка040")]
        public Double Строка040
        {
            get
            {
                // Доход and ДоходОбл are Double, so unparseable text throws here rather than
                // reading as 0.
                return XmlConvert.ToDouble(_dohNal.Доход ?? "0");
            }
        }
        [InCameralCheckName("Строка050")]
        public Double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_dohNal.ДоходОбл ?? "0");
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int result = 0;

                // НалИсчисл and НалУдерж are int, so a fractional value like "10.50" reads as 0.
                int.TryParse(_dohNal.НалИсчисл, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int result = 0;

                int.TryParse(_dohNal.НалУдерж, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// Sheet view over the ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИно node, laid out like
    /// ЛистА. Расчеты wraps each РасчДохНалИно item, and the totals are the ruble sums and the
    /// offset sum.
    /// </summary>
    public class ЛистБ
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИно _istNo;

        public ЛистБ(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИно istNo)
        {
            _istNo = istNo;
        }

        [InCameralCheckName("Расчеты")]
        public List<ЛистБРасчет> Расчеты
        {
            get
            {
                // As in ЛистА, each read builds a fresh list. A null РасчДохНалИно throws
                // ArgumentNullException, and an empty one gives an empty list.
                return _istNo.РасчДохНалИно.Select(r =>
                {
                    return new ЛистБРасчет(r);
                }).ToList();
            }
        }
        [InCameralCheckName("Строка001")]
        public int Строка001
        {
            get
            {
                int result = 0;

                int.TryParse(_istNo.Ставка, out result);

                return result;
            }
        }
        [InCameralCheckName("пп_2-1")]
        public Double Строка140
        {
            get
            {
                // Ruble totals are Double and the Russian-tax totals below are int, so a fraction
                // in НалИсчислРФОбщ reads as 0 while a fraction here is kept.
                return XmlConvert.ToDouble(_istNo.ДоходИноРубОбщ ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2")]
        public Double Строка150
        {
            get
            {
                return XmlConvert.ToDouble(_istNo.НалУплИноРубОбщ ?? "0");
            }
        }
        [InCameralCheckName("пп_2-3")]
        public int Строка160
        {
            get
            {
                int result = 0;

                int.TryParse(_istNo.НалИсчислРФОбщ, out result);

                return result;
            }
        }
        [InCameralCheckName("пп_2-4")]
        public int Строка170
        {
            get
            {
                int result = 0;

                int.TryParse(_istNo.НалЗачРФОбщ, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// Wraps one РасчДохНалИно item. Country, currency and date fields are returned as text.
    /// Exchange rates and currency and ruble amounts are Double, and the two offset sums are int.
    /// </summary>
    public class ЛистБРасчет
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИноРасчДохНалИно _nalIno;

        public ЛистБРасчет(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИноРасчДохНалИно nalIno)
        {
            _nalIno = nalIno;
        }

        [InCameralCheckName("Строка010")]
        public string Строка010
        {
            get
            {
                return _nalIno.ОКСМ ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка030")]
        public string Строка030
        {
            get
            {
                return _nalIno.КодВалют ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка040")]
        public string Строка040
        {
            get
            {
                // ДатаДох is returned as raw text with no date parsing, so its format is not
                // checked here. The same holds for ДатаУплНал.
                return _nalIno.ДатаДох ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка050")]
        public Double Строка050
        {
            get
            {
                // Exchange rates keep their fractional part: "75.1234" gives 75.1234. A comma
                // decimal separator throws FormatException.
                return XmlConvert.ToDouble(_nalIno.КурсВалютДох ?? "0");
            }
        }
        [InCameralCheckName("Строка060")]
        public Double Строка060
        {
            get
            {
                return XmlConvert.ToDouble(_nalIno.ДоходИноВал ?? "0");
            }
        }
        [InCameralCheckName("Строка070")]
        public Double Строка070
        {
            get
            {
                return XmlConvert.ToDouble(_nalIno.ДоходИноРуб ?? "0");
            }
        }
        [InCameralCheckName("Строка080")]
        public string Строка080
        {
            get
            {
                return _nalIno.ДатаУплНал ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка090")]
        public Double Строка090
        {
            get
            {
                return XmlConvert.ToDouble(_nalIno.КурсВалютНал ?? "0");
            }
        }
        [InCameralCheckName("Строка100")]
        public Double Строка100
        {
            get
            {
                return XmlConvert.ToDouble(_nalIno.НалУплИноВал ?? "0");
            }
        }
        [InCameralCheckName("Строка110")]
        public Double Строка110
        {
            get
            {
                return XmlConvert.ToDouble(_nalIno.НалУплИноРуб ?? "0");
            }
        }
        [InCameralCheckName("Строка120")]
        public int Строка120
        {
            get
            {
                int result = 0;

                // Строка120 reads НалЗачРФОбщ and Строка130 reads НалогЗачРФОбщ. These are two
                // separate fields, and neither is derived from the other here.
                int.TryParse(_nalIno.НалЗачРФОбщ, out result);

                return result;
            }
        }
        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            get
            {
                int result = 0;

                int.TryParse(_nalIno.НалогЗачРФОбщ, out result);

                return result;
            }
        }
    }

    /// <summary>
    /// Sheet view over the ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпр node. Разделы wraps
    /// each РасчВидДеят item in a ЛистВРаздел, the пп_3 lines are totals, and the пп_4 lines come
    /// from the optional СведКФХ child through the With extension.
    /// </summary>
    public class ЛистВ
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпр _dohPr;

        public ЛистВ(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпр dohPr)
        {
            _dohPr = dohPr;
        }

        [InCameralCheckName("Разделы")]
        public List<ЛистВРаздел> Разделы
        {
            get
            {
                // A fresh list is built per read in РасчВидДеят order. A null РасчВидДеят makes
                // Select throw.
                return _dohPr.РасчВидДеят.Select(r =>
                {
                    return new ЛистВРаздел(r);
                }).ToList();
            }
        }
        [InCameralCheckName("пп_3-1")]
        public Double Строка110
        {
            get
            {
                return XmlConvert.ToDouble(_dohPr.ДоходИт ?? "0");
            }
        }
        [InCameralCheckName("пп_3-2")]
        public Double Строка120
        {
            get
            {
                return XmlConvert.ToDouble(_dohPr.ВычПрофИт ?? "0");
            }
        }
        [InCameralCheckName("пп_3-3")]
        public int Строка130
        {
            get
            {
                int result = 0;

                int.TryParse(_dohPr.НачислАванИт, out result);

                return result;
            }
        }
        [InCameralCheckName("пп_3-4")]
        public int Строка140
        {
            get
            {
                int result = 0;

                int.TryParse(_dohPr.УплАванИт, out result);

                return result;
            }
        }
        [InCameralCheckName("пп_4-1")]
        public int Строка150
        {
            get
            {
                int result = 0;

                // Whatever With returns for СведКФХ goes straight into int.TryParse, so a null
                // result or non-numeric text reads as 0.
                int.TryParse(_dohPr.СведКФХ.With(d=> d.ГодРегКФХ), out result);

                return result;
            }
        }
        [InCameralCheckName("пп_4-2")]
        public Double Строка160
        {
            get
            {
                return XmlConvert.ToDouble(_dohPr.СведКФХ.With(r=> r.ДоходНеНал) ?? "0");
            }
        }
    }

    /// <summary>
    /// Wraps one РасчВидДеят item. The two codes are raw strings, and every amount is Double. The
    /// hierarchical attribute names, from пп_2-2-1 to пп_2-2-4 and пп_2-2-3-1, mark lines nested
    /// under the actual-expenses line.
    /// </summary>
    public class ЛистВРаздел
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпрРасчВидДеят _rvd;

        public ЛистВРаздел(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпрРасчВидДеят rvd)
        {
            _rvd = rvd;
        }

        [InCameralCheckName("пп_1-1")]
        public string Строка010
        {
            get
            {
                return _rvd.КодВД ?? String.Empty;
            }
        }
        [InCameralCheckName("пп_1-2")]
        public string Строка020
        {
            get
            {
                return _rvd.ОКВЭД ?? String.Empty;
            }
        }
        [InCameralCheckName("пп_2-1")]
        public Double Строка030
        {
            get
            {
                return XmlConvert.ToDouble(_rvd.Доход ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2")]
        public Double Строка040
        {
            get
            {
                // Each expense getter converts only its own field. The code does not sum or
                // compare the nested lines against РасхФакт, so any consistency between them is
                // not enforced here.
                return XmlConvert.ToDouble(_rvd.РасхФакт ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2-1")]
        public Double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_rvd.РасхФМат ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2-2")]
        public Double Строка060
        {
            get
            {
                return XmlConvert.ToDouble(_rvd.РасхФАмНач ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2-3")]
        public Double Строка070
        {
            get
            {
                return XmlConvert.ToDouble(_rvd.РасхФОплТруд ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2-3-1")]
        public Double Строка080
        {
            get
            {
                return XmlConvert.ToDouble(_rvd.РасхФТрДог ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2-4")]
        public Double Строка090
        {
            get
            {
                return XmlConvert.ToDouble(_rvd.РасхФПроч ?? "0");
            }
        }
        [InCameralCheckName("пп_2-3")]
        public Double Строка100
        {
            get
            {
                // РасхПредНорм sits at пп_2-3, outside the пп_2-2 group, and is converted the same
                // way as the other amounts.
                return XmlConvert.ToDouble(_rvd.РасхПредНорм ?? "0");
            }
        }
    }
}
