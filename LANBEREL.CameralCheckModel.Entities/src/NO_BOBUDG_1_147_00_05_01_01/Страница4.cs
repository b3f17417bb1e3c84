/*
 * Exposes one page of a balance-type document as flat, read-only decimal values, one per
 * row-and-column cell, each tagged with an InCameralCheckName string identical to its own property
 * name. An instance wraps a single ФайлДокументБалансБджАктив, and every getter walks a fixed
 * member path from it down to one decimal, so the class holds no data beyond that reference.
 * Columns 3 to 5 read a row's НачГод branch and columns 6 to 8 read its КонПер branch, each trio
 * taking ДеятБдж, СрВремРасп and Итого in that order. No getter computes, rounds or checks
 * anything; totals come back as stored, never summed here.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOBUDG_1_147_00_05_01_01
{
    /// <summary>
    /// This is a read-only view with no setters, so cells can change only through the wrapped
    /// document object, never through this page. All properties sit in the Раздел 1 region and
    /// share one six-column layout. Adding a row therefore means adding six getters that differ
    /// only in the row branch and the column leaf.
    /// </summary>
    public class Страница4
    {
        /// <summary>
        /// This field is the class's only state. It is not marked readonly, but no member other
        /// than the constructor writes it, and every getter reads it.
        /// </summary>
        ФайлДокументБалансБджАктив _BalBdz;

        /// <summary>
        /// The document is taken as given, with no null check. If a null reference is passed,
        /// construction still succeeds, and the failure shows only when a property is first read,
        /// as a NullReferenceException thrown from that getter's member path.
        /// </summary>
        public Страница4(ФайлДокументБалансБджАктив BalBdz)
        {
            _BalBdz = BalBdz;
        }

        #region Раздел 1

        /// <summary>
        /// Строка 230
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка230_3")]
        public decimal Строка230_3
        {
            // Every getter below follows one column mapping. For column n, values 3 to 5 read
            // НачГод and values 6 to 8 read КонПер, and (n − 3) mod 3 picks the leaf: 0 for
            // ДеятБдж, 1 for СрВремРасп, 2 for Итого. Here n = 3 gives НачГод and (3 − 3) mod 3 =
            // 0, so ДеятБдж. Row 230 has no grouping level between ФинАктив and its branch
            // РасчДоход.
            get { return _BalBdz.ФинАктив.РасчДоход.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 230
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка230_4")]
        public decimal Строка230_4
        {
            // For column 4, (4 − 3) mod 3 = 1 selects СрВремРасп, from the same НачГод branch as
            // column 3.
            get { return _BalBdz.ФинАктив.РасчДоход.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 230
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка230_5")]
        public decimal Строка230_5
        {
            // Column 5 is the Итого leaf of НачГод. The getter does not add columns 3 and 4, so
            // any relation among the three comes only from whatever filled the document.
            get { return _BalBdz.ФинАктив.РасчДоход.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 230
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка230_6")]
        public decimal Строка230_6
        {
            // Column 6 is the first to switch branch. Since 6 falls in 6 to 8, the branch is
            // КонПер, and (6 − 3) mod 3 = 0 gives ДеятБдж, the same leaf as column 3 one branch
            // over.
            get { return _BalBdz.ФинАктив.РасчДоход.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 230
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка230_7")]
        public decimal Строка230_7
        {
            // Column 7 pairs with column 4: the leaf is again СрВремРасп, but under КонПер instead
            // of НачГод.
            get { return _BalBdz.ФинАктив.РасчДоход.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 230
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка230_8")]
        public decimal Строка230_8
        {
            // Column 8 pairs with column 5 and closes row 230. No shared helper maps columns to
            // leaves, so a change to the column order must be repeated by hand in all six getters
            // of every row.
            get { return _BalBdz.ФинАктив.РасчДоход.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 260
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка260_3")]
        public decimal Строка260_3
        {
            // Row 260 has the same single-level shape as row 230, with РасчВыдАванс directly under
            // ФинАктив. Column 3 again maps to НачГод.ДеятБдж.
            get { return _BalBdz.ФинАктив.РасчВыдАванс.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 260
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка260_4")]
        public decimal Строка260_4
        {
            // For column 4, 4 falls in 3 to 5, so the branch is НачГод, and (4 − 3) mod 3 = 1
            // selects СрВремРасп.
            get { return _BalBdz.ФинАктив.РасчВыдАванс.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 260
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка260_5")]
        public decimal Строка260_5
        {
            get { return _BalBdz.ФинАктив.РасчВыдАванс.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 260
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка260_6")]
        public decimal Строка260_6
        {
            // Columns 6 to 8 of row 260 repeat the three leaves of columns 3 to 5, this time read
            // under КонПер.
            get { return _BalBdz.ФинАктив.РасчВыдАванс.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 260
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка260_7")]
        public decimal Строка260_7
        {
            get { return _BalBdz.ФинАктив.РасчВыдАванс.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 260
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка260_8")]
        public decimal Строка260_8
        {
            // Column 8 gives (8 − 3) mod 3 = 2, so the leaf is Итого under КонПер. It is returned
            // exactly as stored on the document.
            get { return _BalBdz.ФинАктив.РасчВыдАванс.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 290
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка290_3")]
        public decimal Строка290_3
        {
            // Row 290 is the first row with an extra grouping level. РасчКредит holds a Всего
            // branch, read here, alongside the ПредстКредит, ЦелИнКредит and ДебитГосГар branches
            // read by rows 291 to 293. The getter returns the stored Всего value and does not add
            // those three rows.
            get { return _BalBdz.ФинАктив.РасчКредит.Всего.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 290
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка290_4")]
        public decimal Строка290_4
        {
            get { return _BalBdz.ФинАктив.РасчКредит.Всего.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 290
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка290_5")]
        public decimal Строка290_5
        {
            // Column 5 of row 290 is the Итого leaf under РасчКредит.Всего.НачГод. It is returned
            // as stored, with no arithmetic over columns 3 and 4.
            get { return _BalBdz.ФинАктив.РасчКредит.Всего.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 290
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка290_6")]
        public decimal Строка290_6
        {
            // Column 6 moves to КонПер, and (6 − 3) mod 3 = 0 selects ДеятБдж. The grouping level
            // Всего stays the same for all six columns of this row.
            get { return _BalBdz.ФинАктив.РасчКредит.Всего.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 290
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка290_7")]
        public decimal Строка290_7
        {
            get { return _BalBdz.ФинАктив.РасчКредит.Всего.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 290
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка290_8")]
        public decimal Строка290_8
        {
            get { return _BalBdz.ФинАктив.РасчКредит.Всего.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 291
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка291_3")]
        public decimal Строка291_3
        {
            // Row 291 reads the ПредстКредит branch of РасчКредит, a sibling of the Всего branch
            // that row 290 reads. The usual column mapping applies, so column 3 gives
            // НачГод.ДеятБдж.
            get { return _BalBdz.ФинАктив.РасчКредит.ПредстКредит.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 291
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка291_4")]
        public decimal Строка291_4
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ПредстКредит.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 291
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка291_5")]
        public decimal Строка291_5
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ПредстКредит.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 291
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка291_6")]
        public decimal Строка291_6
        {
            // Column 6 of row 291 reads ПредстКредит.КонПер.ДеятБдж, mirroring column 3 in the
            // end-of-period branch.
            get { return _BalBdz.ФинАктив.РасчКредит.ПредстКредит.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 291
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка291_7")]
        public decimal Строка291_7
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ПредстКредит.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 291
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка291_8")]
        public decimal Строка291_8
        {
            // For column 8, 8 falls in 6 to 8, so the branch is КонПер, and (8 − 3) mod 3 = 2
            // gives Итого.
            get { return _BalBdz.ФинАктив.РасчКредит.ПредстКредит.КонПер.Итого;}
        }

        /// <summary>
        /// Строка 292
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка292_3")]
        public decimal Строка292_3
        {
            // Row 292 swaps the middle member to ЦелИнКредит. The rest of the path and the column
            // mapping match rows 290 and 291, so copying a 291 getter and changing only that
            // member yields the matching 292 getter.
            get { return _BalBdz.ФинАктив.РасчКредит.ЦелИнКредит.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 292
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка292_4")]
        public decimal Строка292_4
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ЦелИнКредит.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 292
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка292_5")]
        public decimal Строка292_5
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ЦелИнКредит.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 292
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка292_6")]
        public decimal Строка292_6
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ЦелИнКредит.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 292
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка292_7")]
        public decimal Строка292_7
        {
            // Column 7 gives (7 − 3) mod 3 = 1, so the leaf is СрВремРасп under
            // ЦелИнКредит.КонПер.
            get { return _BalBdz.ФинАктив.РасчКредит.ЦелИнКредит.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 292
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка292_8")]
        public decimal Строка292_8
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ЦелИнКредит.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 293
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка293_3")]
        public decimal Строка293_3
        {
            // Row 293 reads ДебитГосГар, the third branch under РасчКредит used on this page, with
            // the same column mapping.
            get { return _BalBdz.ФинАктив.РасчКредит.ДебитГосГар.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 293
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка293_4")]
        public decimal Строка293_4
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ДебитГосГар.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 293
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка293_5")]
        public decimal Строка293_5
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ДебитГосГар.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 293
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка293_6")]
        public decimal Строка293_6
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ДебитГосГар.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 293
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка293_7")]
        public decimal Строка293_7
        {
            // Column 7 of row 293 takes the СрВремРасп leaf of the КонПер branch, pairing with
            // column 4 of the same row.
            get { return _BalBdz.ФинАктив.РасчКредит.ДебитГосГар.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 293
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка293_8")]
        public decimal Строка293_8
        {
            get { return _BalBdz.ФинАктив.РасчКредит.ДебитГосГар.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 310
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка310_3")]
        public decimal Строка310_3
        {
            // Row 310 returns to the single-level shape of rows 230 and 260, with РасчПОтчЛиц
            // directly under ФинАктив.
            get { return _BalBdz.ФинАктив.РасчПОтчЛиц.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 310
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка310_4")]
        public decimal Строка310_4
        {
            get { return _BalBdz.ФинАктив.РасчПОтчЛиц.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 310
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка310_5")]
        public decimal Строка310_5
        {
            get { return _BalBdz.ФинАктив.РасчПОтчЛиц.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 310
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка310_6")]
        public decimal Строка310_6
        {
            // Column 6 of row 310 reads КонПер.ДеятБдж, one branch over from column 3.
            get { return _BalBdz.ФинАктив.РасчПОтчЛиц.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 310
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка310_7")]
        public decimal Строка310_7
        {
            get { return _BalBdz.ФинАктив.РасчПОтчЛиц.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 310
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка310_8")]
        public decimal Строка310_8 
        {
            get { return _BalBdz.ФинАктив.РасчПОтчЛиц.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 320
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка320_3")]
        public decimal Строка320_3
        {
            // Row 320 is also single-level and reads РасчУщербИмущ directly under ФинАктив.
            get { return _BalBdz.ФинАктив.РасчУщербИмущ.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 320
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка320_4")]
        public decimal Строка320_4
        {
            get { return _BalBdz.ФинАктив.РасчУщербИмущ.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 320
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка320_5")]
        public decimal Строка320_5
        {
            get { return _BalBdz.ФинАктив.РасчУщербИмущ.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 320
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка320_6")]
        public decimal Строка320_6
        {
            // Column 6 reads КонПер.ДеятБдж of РасчУщербИмущ, the end-of-period counterpart of
            // column 3.
            get { return _BalBdz.ФинАктив.РасчУщербИмущ.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 320
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка320_7")]
        public decimal Строка320_7
        {
            get { return _BalBdz.ФинАктив.РасчУщербИмущ.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 320
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка320_8")]
        public decimal Строка320_8
        {
            get { return _BalBdz.ФинАктив.РасчУщербИмущ.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 330
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка330_3")]
        public decimal Строка330_3
        {
            // Row 330 repeats the grouped shape of row 290. ПрочРасчДеб has a Всего branch, read
            // here, and sibling branches read by rows 331 and 333. As with row 290, the stored
            // Всего value is returned without summing those rows.
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.Всего.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 330
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка330_4")]
        public decimal Строка330_4
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.Всего.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 330
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка330_5")]
        public decimal Строка330_5
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.Всего.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 330
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка330_6")]
        public decimal Строка330_6
        {
            // Column 6 gives КонПер with leaf index 0, so the path ends in
            // ПрочРасчДеб.Всего.КонПер.ДеятБдж.
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.Всего.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 330
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка330_7")]
        public decimal Строка330_7
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.Всего.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 330
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка330_8")]
        public decimal Строка330_8
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.Всего.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 331
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка331_3")]
        public decimal Строка331_3
        {
            // Row 331 reads the РасчНДС branch under ПрочРасчДеб, a sibling of the Всего branch
            // read by row 330.
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчНДС.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 331
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка331_4")]
        public decimal Строка331_4
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчНДС.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 331
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка331_5")]
        public decimal Строка331_5
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчНДС.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 331
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка331_6")]
        public decimal Строка331_6
        {
            // Column 6 of row 331 reads РасчНДС.КонПер.ДеятБдж, following the shared mapping.
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчНДС.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 331
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка331_7")]
        public decimal Строка331_7
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчНДС.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 331
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка331_8")]
        public decimal Строка331_8
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчНДС.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 333
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка333_3")]
        public decimal Строка333_3
        {
            // Row 333 reads РасчФОДен, the second ПрочРасчДеб branch that this page reads besides
            // Всего.
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчФОДен.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 333
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка333_4")]
        public decimal Строка333_4
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчФОДен.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 333
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка333_5")]
        public decimal Строка333_5
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчФОДен.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 333
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка333_6")]
        public decimal Строка333_6
        {
            // Column 6 of row 333 reads КонПер.ДеятБдж under РасчФОДен.
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчФОДен.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 333
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка333_7")]
        public decimal Строка333_7
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчФОДен.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 333
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка333_8")]
        public decimal Строка333_8
        {
            get { return _BalBdz.ФинАктив.ПрочРасчДеб.РасчФОДен.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 370
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка370_3")]
        public decimal Строка370_3
        {
            // Row 370 is the third grouped row. It reads ВложФинАкт.Всего, while the ЦенБумКрАкц,
            // АкцИнКапит and ИнФинАктив branches of the same node feed rows 371 to 373.
            get { return _BalBdz.ФинАктив.ВложФинАкт.Всего.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 370
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка370_4")]
        public decimal Строка370_4
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.Всего.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 370
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка370_5")]
        public decimal Строка370_5
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.Всего.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 370
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка370_6")]
        public decimal Строка370_6
        {
            // Column 6 of row 370 reads Всего.КонПер.ДеятБдж. As in rows 290 and 330, the grouping
            // level stays fixed across all six columns.
            get { return _BalBdz.ФинАктив.ВложФинАкт.Всего.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 370
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка370_7")]
        public decimal Строка370_7
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.Всего.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 370
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка370_8")]
        public decimal Строка370_8
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.Всего.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 371
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка371_3")]
        public decimal Строка371_3
        {
            // Row 371 reads ЦенБумКрАкц under ВложФинАкт, with the usual column mapping.
            get { return _BalBdz.ФинАктив.ВложФинАкт.ЦенБумКрАкц.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 371
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка371_4")]
        public decimal Строка371_4
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ЦенБумКрАкц.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 371
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка371_5")]
        public decimal Строка371_5
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ЦенБумКрАкц.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 371
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка371_6")]
        public decimal Строка371_6
        {
            // Column 6 of row 371 reads КонПер.ДеятБдж under ЦенБумКрАкц.
            get { return _BalBdz.ФинАктив.ВложФинАкт.ЦенБумКрАкц.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 371
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка371_7")]
        public decimal Строка371_7
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ЦенБумКрАкц.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 371
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка371_8")]
        public decimal Строка371_8
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ЦенБумКрАкц.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 372
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка372_3")]
        public decimal Строка372_3
        {
            // Row 372 reads АкцИнКапит under ВложФинАкт.
            get { return _BalBdz.ФинАктив.ВложФинАкт.АкцИнКапит.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 372
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка372_4")]
        public decimal Строка372_4
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.АкцИнКапит.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 372
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка372_5")]
        public decimal Строка372_5
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.АкцИнКапит.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 372
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка372_6")]
        public decimal Строка372_6
        {
            // Column 6 of row 372 reads КонПер.ДеятБдж under АкцИнКапит.
            get { return _BalBdz.ФинАктив.ВложФинАкт.АкцИнКапит.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 372
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка372_7")]
        public decimal Строка372_7
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.АкцИнКапит.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 372
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка372_8")]
        public decimal Строка372_8
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.АкцИнКапит.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 373
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка373_3")]
        public decimal Строка373_3
        {
            // Row 373 reads ИнФинАктив, the last ВложФинАкт branch read on this page.
            get { return _BalBdz.ФинАктив.ВложФинАкт.ИнФинАктив.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 373
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка373_4")]
        public decimal Строка373_4
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ИнФинАктив.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 373
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка373_5")]
        public decimal Строка373_5
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ИнФинАктив.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 373
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка373_6")]
        public decimal Строка373_6
        {
            // Column 6 of row 373 reads КонПер.ДеятБдж under ИнФинАктив.
            get { return _BalBdz.ФинАктив.ВложФинАкт.ИнФинАктив.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 373
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка373_7")]
        public decimal Строка373_7
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ИнФинАктив.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 373
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка373_8")]
        public decimal Строка373_8
        {
            get { return _BalBdz.ФинАктив.ВложФинАкт.ИнФинАктив.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 400
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка400_3")]
        public decimal Строка400_3
        {
            // Row 400 reads the Итого member of ФинАктив itself rather than one of its named
            // branches. Nothing here derives it from rows 230 to 373.
            get { return _BalBdz.ФинАктив.Итого.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 400
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка400_4")]
        public decimal Строка400_4
        {
            get { return _BalBdz.ФинАктив.Итого.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 400
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка400_5")]
        public decimal Строка400_5
        {
            // The name Итого appears at two levels in this path: ФинАктив.Итого picks the row, and
            // the final Итого picks the leaf for column 5. Since 5 falls in 3 to 5, the branch is
            // НачГод, and (5 − 3) mod 3 = 2 gives the leaf Итого.
            get { return _BalBdz.ФинАктив.Итого.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 400
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка400_6")]
        public decimal Строка400_6
        {
            get { return _BalBdz.ФинАктив.Итого.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 400
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка400_7")]
        public decimal Строка400_7
        {
            get { return _BalBdz.ФинАктив.Итого.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 400
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка400_8")]
        public decimal Строка400_8
        {
            // Column 8 of row 400 again uses Итого twice: once for the row node under ФинАктив,
            // and once as the leaf under КонПер.
            get { return _BalBdz.ФинАктив.Итого.КонПер.Итого; }
        }

        /// <summary>
        /// Строка 410
        ///      графа 3
        /// </summary>
        [InCameralCheckName("Строка410_3")]
        public decimal Строка410_3
        {
            // Row 410 is the only row read outside ФинАктив. It goes to Баланс on the document
            // root, so its path does not touch any ФинАктив member.
            get { return _BalBdz.Баланс.НачГод.ДеятБдж; }
        }

        /// <summary>
        /// Строка 410
        ///      графа 4
        /// </summary>
        [InCameralCheckName("Строка410_4")]
        public decimal Строка410_4
        {
            get { return _BalBdz.Баланс.НачГод.СрВремРасп; }
        }

        /// <summary>
        /// Строка 410
        ///      графа 5
        /// </summary>
        [InCameralCheckName("Строка410_5")]
        public decimal Строка410_5
        {
            // Column 5 of row 410 reads Баланс.НачГод.Итого, with the same leaf rule as every
            // other row.
            get { return _BalBdz.Баланс.НачГод.Итого; }
        }

        /// <summary>
        /// Строка 410
        ///      графа 6
        /// </summary>
        [InCameralCheckName("Строка410_6")]
        public decimal Строка410_6
        {
            get { return _BalBdz.Баланс.КонПер.ДеятБдж; }
        }

        /// <summary>
        /// Строка 410
        ///      графа 7
        /// </summary>
        [InCameralCheckName("Строка410_7")]
        public decimal Строка410_7
        {
            get { return _BalBdz.Баланс.КонПер.СрВремРасп; }
        }

        /// <summary>
        /// Строка 410
        ///      графа 8
        /// </summary>
        [InCameralCheckName("Строка410_8")]
        public decimal Строка410_8
        {
            // This is the last cell of the page: Баланс.КонПер.Итого for column 8. Each property
            // here has an InCameralCheckName string identical to its own name. That string is a
            // separate literal, so renaming a property leaves the attribute unchanged, and the two
            // must be edited together to keep them matching.
            get { return _BalBdz.Баланс.КонПер.Итого; }
        }
        #endregion
    }
}
