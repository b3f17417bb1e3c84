/*
 * Exposes one page of form values as flat decimal properties, read from a nested object graph that
 * a single ФайлДокументОтчетФинРезЧистОперРез instance holds. The constructor stores that root.
 * Each property getter walks a fixed member path below _ChistRez.ОперФинАктОб to one leaf and
 * returns it unchanged, with no arithmetic, caching or validation. Each property carries an
 * InCameralCheckName attribute whose string equals the property name, so a name like Строка421_6
 * pairs a row number with a column suffix. Values are read live on each access, so later changes
 * to the wrapped graph show through, and the class keeps no state beyond the root reference.
 */
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR7_1_127_00_05_02_01
{
    /// <summary>
    /// Columns are fixed across all rows: suffix _4 reads ЦелевСред, _5 reads ОказУслуг, _6 reads
    /// СрВремРасп and _7 reads Итого. For example, Строка462_6 resolves to
    /// ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УменЗадолжЗайм.СрВремРасп. A new row means four new
    /// properties that keep the same leaf order.
    /// </summary>
    public class Страница4
    {
        /// <summary>
        /// Set once in the constructor and not written anywhere else in this class; every getter
        /// starts its path from this reference.
        /// </summary>
        ФайлДокументОтчетФинРезЧистОперРез _ChistRez;

        /// <summary>
        /// Stores the reference without a null check, so a null argument surfaces only when a
        /// property is first read, as a NullReferenceException at the start of the path.
        /// Construction reads nothing, so an incomplete graph is accepted here and fails only for
        /// properties whose path crosses a null node.
        /// </summary>
        public Страница4(ФайлДокументОтчетФинРезЧистОперРез ChistRez)
        {
            _ChistRez = ChistRez;
        }

        /// <summary>
        /// The attribute string is a separate literal from the property name; the two match for
        /// every property here, but renaming one does not rename the other.
        /// </summary>
        [InCameralCheckName("Строка380_4")]
        public decimal Строка380_4
        {
            get
            {
                // Row 380 is the only row read straight from ОперФинАктОб through ОперФинАктОбВс;
                // every later row goes one level deeper through ОперФинАкт. The whole path is
                // evaluated again on every get.
                return _ChistRez.ОперФинАктОб.ОперФинАктОбВс.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка380_5")]
        public decimal Строка380_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАктОбВс.ОказУслуг;
            }
        }

        /// <summary>
        /// The return compiles only if the leaf is decimal or implicitly convertible to decimal, so
        /// a change to the leaf's type would show up here at compile time.
        /// </summary>
        [InCameralCheckName("Строка380_6")]
        public decimal Строка380_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАктОбВс.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка380_7")]
        public decimal Строка380_7
        {
            get
            {
                // Итого is read as stored, not computed from columns 4 to 6, so this class never
                // checks that Строка380_7 equals the sum of Строка380_4, _5 and _6. If the source
                // holds 10, 20 and 5 with a total of 40, this returns 40.
                return _ChistRez.ОперФинАктОб.ОперФинАктОбВс.Итого;
            }
        }

        /// <summary>
        /// Rows 390 and up share the prefix ОперФинАктОб.ОперФинАкт. If ОперФинАкт is a null
        /// reference, every one of them throws, while the four Строка380 properties can still be
        /// read.
        /// </summary>
        [InCameralCheckName("Строка390_4")]
        public decimal Строка390_4
        {
            get
            {
                // Row 390 reads ОперФинАктВс, a direct child of ОперФинАкт. Rows from 410 onward
                // go down one more level into a named group before they reach their column leaf.
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ОперФинАктВс.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка390_5")]
        public decimal Строка390_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ОперФинАктВс.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка390_6")]
        public decimal Строка390_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ОперФинАктВс.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка390_7")]
        public decimal Строка390_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ОперФинАктВс.Итого;
            }
        }

        /// <summary>
        /// Rows 410 to 412 form a group under ЧистПостСрУчр: 410 reads its ЧистПостСрУчрВс node,
        /// 411 reads ПостСред and 412 reads ВыбытСред. The same three-child layout repeats for 420,
        /// 440, 460, 470 and 480, with a first row ending in 0 and two detail rows ending in 1 and
        /// 2.
        /// </summary>
        [InCameralCheckName("Строка410_4")]
        public decimal Строка410_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ЧистПостСрУчрВс.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка410_5")]
        public decimal Строка410_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ЧистПостСрУчрВс.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка410_6")]
        public decimal Строка410_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ЧистПостСрУчрВс.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка410_7")]
        public decimal Строка410_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ЧистПостСрУчрВс.Итого;
            }
        }

        /// <summary>
        /// Row 411 reads a sibling of the row 410 node, not a child of it. Each of the three rows
        /// is an independent leaf, and none is derived from the others here.
        /// </summary>
        [InCameralCheckName("Строка411_4")]
        public decimal Строка411_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ПостСред.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка411_5")]
        public decimal Строка411_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ПостСред.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка411_6")]
        public decimal Строка411_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ПостСред.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка411_7")]
        public decimal Строка411_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ПостСред.Итого;
            }
        }

        /// <summary>
        /// ВыбытСред is returned with its stored sign; this getter neither negates it nor subtracts
        /// it from row 411.
        /// </summary>
        [InCameralCheckName("Строка412_4")]
        public decimal Строка412_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ВыбытСред.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка412_5")]
        public decimal Строка412_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ВыбытСред.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка412_6")]
        public decimal Строка412_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ВыбытСред.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка412_7")]
        public decimal Строка412_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостСрУчр.ВыбытСред.Итого;
            }
        }

        /// <summary>
        /// Rows 420 to 422 read ЧистПостЦБ. Its children ЧистПоступ, УвелСтоим and УменСтоим have
        /// the same names as those under ЧистПостАкц and ЧистПостИнФА, so only the middle segment
        /// tells these three groups apart, and a copied path must have that segment changed.
        /// </summary>
        [InCameralCheckName("Строка420_4")]
        public decimal Строка420_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.ЧистПоступ.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка420_5")]
        public decimal Строка420_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.ЧистПоступ.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка420_6")]
        public decimal Строка420_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.ЧистПоступ.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка420_7")]
        public decimal Строка420_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.ЧистПоступ.Итого;
            }
        }

        /// <summary>
        /// Строка421_x reads ЧистПостЦБ.УвелСтоим. Строка441_x and Строка471_x end in the same two
        /// segments but pass through ЧистПостАкц and ЧистПостИнФА.
        /// </summary>
        [InCameralCheckName("Строка421_4")]
        public decimal Строка421_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УвелСтоим.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка421_5")]
        public decimal Строка421_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УвелСтоим.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка421_6")]
        public decimal Строка421_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УвелСтоим.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка421_7")]
        public decimal Строка421_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УвелСтоим.Итого;
            }
        }

        /// <summary>
        /// Row 422 closes the ЧистПостЦБ group. Like the other rows ending in 2, it reads the
        /// УменСтоим child independently of rows 420 and 421.
        /// </summary>
        [InCameralCheckName("Строка422_4")]
        public decimal Строка422_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УменСтоим.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка422_5")]
        public decimal Строка422_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УменСтоим.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка422_6")]
        public decimal Строка422_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УменСтоим.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка422_7")]
        public decimal Строка422_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостЦБ.УменСтоим.Итого;
            }
        }

        /// <summary>
        /// Rows 440 to 442 repeat the 420 layout under ЧистПостАкц. Row numbers jump from 422 to
        /// 440, and this class has no properties in the 430s.
        /// </summary>
        [InCameralCheckName("Строка440_4")]
        public decimal Строка440_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.ЧистПоступ.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка440_5")]
        public decimal Строка440_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.ЧистПоступ.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка440_6")]
        public decimal Строка440_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.ЧистПоступ.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка440_7")]
        public decimal Строка440_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.ЧистПоступ.Итого;
            }
        }

        [InCameralCheckName("Строка441_4")]
        public decimal Строка441_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УвелСтоим.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка441_5")]
        public decimal Строка441_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УвелСтоим.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка441_6")]
        public decimal Строка441_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УвелСтоим.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка441_7")]
        public decimal Строка441_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УвелСтоим.Итого;
            }
        }

        /// <summary>
        /// Строка442_x reaches ЧистПостАкц.УменСтоим. A null reference anywhere from ОперФинАкт
        /// down to УменСтоим makes all four columns of this row throw at once.
        /// </summary>
        [InCameralCheckName("Строка442_4")]
        public decimal Строка442_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УменСтоим.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка442_5")]
        public decimal Строка442_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УменСтоим.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка442_6")]
        public decimal Строка442_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УменСтоим.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка442_7")]
        public decimal Строка442_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостАкц.УменСтоим.Итого;
            }
        }

        /// <summary>
        /// Rows 460 to 462 read ЧистПредЗайм. Its children have their own names, ЧистПредЗаймВс,
        /// УвелЗадолжЗайм and УменЗадолжЗайм, rather than the ЧистПоступ, УвелСтоим and УменСтоим
        /// trio of the neighbouring groups.
        /// </summary>
        [InCameralCheckName("Строка460_4")]
        public decimal Строка460_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.ЧистПредЗаймВс.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка460_5")]
        public decimal Строка460_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.ЧистПредЗаймВс.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка460_6")]
        public decimal Строка460_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.ЧистПредЗаймВс.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка460_7")]
        public decimal Строка460_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.ЧистПредЗаймВс.Итого;
            }
        }

        /// <summary>
        /// Following the column rule, Строка461_5 resolves to
        /// ЧистПредЗайм.УвелЗадолжЗайм.ОказУслуг, because suffix _5 picks ОказУслуг in every row.
        /// </summary>
        [InCameralCheckName("Строка461_4")]
        public decimal Строка461_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УвелЗадолжЗайм.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка461_5")]
        public decimal Строка461_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УвелЗадолжЗайм.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка461_6")]
        public decimal Строка461_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УвелЗадолжЗайм.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка461_7")]
        public decimal Строка461_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УвелЗадолжЗайм.Итого;
            }
        }

        /// <summary>
        /// Row 462 reads УменЗадолжЗайм as a leaf of its own, with no link in this class to the
        /// values of rows 460 and 461.
        /// </summary>
        [InCameralCheckName("Строка462_4")]
        public decimal Строка462_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УменЗадолжЗайм.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка462_5")]
        public decimal Строка462_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УменЗадолжЗайм.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка462_6")]
        public decimal Строка462_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УменЗадолжЗайм.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка462_7")]
        public decimal Строка462_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПредЗайм.УменЗадолжЗайм.Итого;
            }
        }

        /// <summary>
        /// Rows 470 to 472 return to the ЧистПоступ, УвелСтоим and УменСтоим trio, this time under
        /// ЧистПостИнФА.
        /// </summary>
        [InCameralCheckName("Строка470_4")]
        public decimal Строка470_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.ЧистПоступ.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка470_5")]
        public decimal Строка470_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.ЧистПоступ.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка470_6")]
        public decimal Строка470_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.ЧистПоступ.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка470_7")]
        public decimal Строка470_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.ЧистПоступ.Итого;
            }
        }

        [InCameralCheckName("Строка471_4")]
        public decimal Строка471_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УвелСтоим.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка471_5")]
        public decimal Строка471_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УвелСтоим.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка471_6")]
        public decimal Строка471_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УвелСтоим.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка471_7")]
        public decimal Строка471_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УвелСтоим.Итого;
            }
        }

        /// <summary>
        /// Row 472 mirrors rows 422 and 442 in its last two segments; only ЧистПостИнФА in the
        /// middle separates it from them.
        /// </summary>
        [InCameralCheckName("Строка472_4")]
        public decimal Строка472_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УменСтоим.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка472_5")]
        public decimal Строка472_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УменСтоим.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка472_6")]
        public decimal Строка472_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УменСтоим.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка472_7")]
        public decimal Строка472_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистПостИнФА.УменСтоим.Итого;
            }
        }

        /// <summary>
        /// Rows 480 to 482 form the last group, under ЧистУвДебЗад, with children ЧистУвелЗадВс,
        /// УвелЗадолж and УменЗадолж. УвелЗадолж here is a different member from УвелЗадолжЗайм in
        /// the 460 group.
        /// </summary>
        [InCameralCheckName("Строка480_4")]
        public decimal Строка480_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.ЧистУвелЗадВс.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка480_5")]
        public decimal Строка480_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.ЧистУвелЗадВс.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка480_6")]
        public decimal Строка480_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.ЧистУвелЗадВс.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка480_7")]
        public decimal Строка480_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.ЧистУвелЗадВс.Итого;
            }
        }

        [InCameralCheckName("Строка481_4")]
        public decimal Строка481_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УвелЗадолж.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка481_5")]
        public decimal Строка481_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УвелЗадолж.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка481_6")]
        public decimal Строка481_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УвелЗадолж.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка481_7")]
        public decimal Строка481_7
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УвелЗадолж.Итого;
            }
        }

        /// <summary>
        /// Строка482_x reads УменЗадолж. This row's four properties close the class, which has 20
        /// rows of four columns, 80 properties in all.
        /// </summary>
        [InCameralCheckName("Строка482_4")]
        public decimal Строка482_4
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УменЗадолж.ЦелевСред;
            }
        }

        [InCameralCheckName("Строка482_5")]
        public decimal Строка482_5
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УменЗадолж.ОказУслуг;
            }
        }

        [InCameralCheckName("Строка482_6")]
        public decimal Строка482_6
        {
            get
            {
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УменЗадолж.СрВремРасп;
            }
        }

        [InCameralCheckName("Строка482_7")]
        public decimal Строка482_7
        {
            get
            {
                // Like every property here, this one has only a getter, so its value can change
                // only through the wrapped object graph and never through this class.
                return _ChistRez.ОперФинАктОб.ОперФинАкт.ЧистУвДебЗад.УменЗадолж.Итого;
            }
        }
    }
}
