using LANBEREL.CameralCheckModel.Attributes;
namespace LANBEREL.CameralCheckModel.Entities.NO_BOBUDG_1_147_00_05_01_01
{
    /// <summary>
    /// Read-only view over one balance-sheet document. Every property walks from the stored
    /// document to one cell and returns it unchanged. Nothing is cached, so each read shows the
    /// document as it is at that moment, and no property computes, rounds or cross-checks a figure.
    /// The suffix names the column: _3 is НачГод.ДеятБдж, _4 is НачГод.СрВремРасп and _5 is
    /// НачГод.Итого, and _6 to _8 are the same three under КонПер. A line added with НачГод and
    /// КонПер swapped, or with two columns exchanged, still compiles and quietly feeds the wrong
    /// figure to the checks. Keep this mapping exactly.
    /// </summary>
    public class Страница3
    {
        /// <summary>
        /// This is the only state. It is set once in the constructor and never reassigned, so an
        /// instance always answers for the document it was built with.
        /// </summary>
        private ФайлДокументБалансБдж _BalBdz;
        /// <summary>
        /// The document is not checked for null here. A null one constructs without error and then
        /// fails as a NullReferenceException on the first property a rule reads. Any node on a
        /// property's path that is null when read fails the same way.
        /// </summary>
        public Страница3(ФайлДокументБалансБдж BalBdz)
        {
            // Assignment is the constructor's only step, and no path is walked here. A document
            // with incomplete nodes can therefore be wrapped without error, and a null node only
            // surfaces when a getter that crosses it runs.
            _BalBdz = BalBdz;
        }

        /// <summary>
        /// The attribute string is the name under which the figure is offered to the check rules,
        /// and it is kept equal to the property name. Renaming the property alone leaves the rule
        /// name unchanged. Editing the string alone makes the two names disagree.
        /// </summary>
        [InCameralCheckName("Строка100_3")]
        public decimal Строка100_3
        {
            // Each getter returns a decimal, which is a value type. A rule that changes the number
            // it received leaves the cell in the document as it was.
            get
            {
                // Line 100 reads the reported Всего node of НеФинАктП. It is not derived from
                // lines 101 to 104, which read their own nodes below it.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.Всего.НачГод.ДеятБдж;
            }
        }
        /// <summary>
        /// All six line-100 properties share the path up to Всего and differ only in the last two
        /// steps: the period node, then the column.
        /// </summary>
        [InCameralCheckName("Строка100_4")]
        public decimal Строка100_4
        {
            // Suffix 4 pairs НачГод with СрВремРасп. If this path ended in Итого instead,
            // Строка100_4 and Строка100_5 would return the same number, and nothing here would
            // report the overlap.
            get
            {
                // Column 4 is temporary funds (СрВремРасп) at the start of the year. It comes from
                // the same line node as columns 3 and 5.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.Всего.НачГод.СрВремРасп;
            }
        }
        /// <summary>
        /// A rule that compares this cell with a sum of other getters uses decimal equality, which
        /// ignores trailing zeros: 1200.0 and 1200.00 compare equal, while 1200.00 and 1200.01 do
        /// not.
        /// </summary>
        [InCameralCheckName("Строка100_5")]
        public decimal Строка100_5
        {
            // A decimal cannot be null, so the getter either returns a number or throws while
            // walking the path. It never hands a rule an absent value.
            get
            {
                // Column 5 is the reported Итого, read as stored and not added up from columns 3
                // and 4. Say column 3 holds 1 000.00, column 4 holds 250.00 and the document
                // reports 1 200.00 here. This getter returns 1 200.00, so a rule comparing the
                // columns can still see the 50.00 gap.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.Всего.НачГод.Итого;
            }
        }
        /// <summary>
        /// Subtracting 3 from suffixes 6 to 8 gives the matching НачГод property: _6 pairs with _3,
        /// _7 with _4 and _8 with _5. The two cells of each pair sit in the same column under
        /// different periods.
        /// </summary>
        [InCameralCheckName("Строка100_6")]
        public decimal Строка100_6
        {
            get
            {
                // From _6 on, the path switches from НачГод to КонПер. The three columns repeat in
                // the same order as _3 to _5.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.Всего.КонПер.ДеятБдж;
            }
        }
        /// <summary>
        /// Строка100_4 and Строка100_7 differ only in the period node. If the document holds 250.00
        /// under НачГод and 310.00 under КонПер, a rule reading both sees a change of 60.00 in this
        /// column.
        /// </summary>
        [InCameralCheckName("Строка100_7")]
        public decimal Строка100_7
        {
            get
            {
                // Column 7 is temporary funds at the end of the period. It comes from the same
                // line node as columns 6 and 8.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.Всего.КонПер.СрВремРасп;
            }
        }
        /// <summary>
        /// With 900.00 in column 6 and 310.00 in column 7, a rule adding the two getters before
        /// this one gets 1 210.00 and can compare it with whatever this getter returns.
        /// </summary>
        [InCameralCheckName("Строка100_8")]
        public decimal Строка100_8
        {
            get
            {
                // Column 8 is the reported end-of-period Итого, returned as stored. It is not
                // recomputed from columns 6 and 7.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.Всего.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка101_3")]
        public decimal Строка101_3
        {
            get
            {
                // Lines 101, 103 and 104 sit under НеФинАктП beside its Всего node. Each reads its
                // own node's cell directly.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.НеДИмущУчрП.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка101_4")]
        public decimal Строка101_4
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.НеДИмущУчрП.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка101_5")]
        public decimal Строка101_5
        {
            get
            {
                // This is the НачГод Итого of НеДИмущУчрП. It is read independently of
                // Строка100_5, although both nodes hang from the same НеФинАктП.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.НеДИмущУчрП.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка101_6")]
        public decimal Строка101_6
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.НеДИмущУчрП.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка101_7")]
        public decimal Строка101_7
        {
            get
            {
                // This is the КонПер middle column of НеДИмущУчрП. Its partner under НачГод is
                // Строка101_4, three properties earlier.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.НеДИмущУчрП.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка101_8")]
        public decimal Строка101_8
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.НеДИмущУчрП.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка103_3")]
        public decimal Строка103_3
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ИнДИмущУчрП.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка103_4")]
        public decimal Строка103_4
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ИнДИмущУчрП.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка103_5")]
        public decimal Строка103_5
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ИнДИмущУчрП.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка103_6")]
        public decimal Строка103_6
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ИнДИмущУчрП.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка103_7")]
        public decimal Строка103_7
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ИнДИмущУчрП.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка103_8")]
        public decimal Строка103_8
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ИнДИмущУчрП.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка104_3")]
        public decimal Строка104_3
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ПрЛизингП.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка104_4")]
        public decimal Строка104_4
        {
            get
            {
                // This is the НачГод middle column of ПрЛизингП. Three places encode it: the name,
                // the attribute string and the last two path steps, and the compiler checks none
                // of them against the others.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ПрЛизингП.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка104_5")]
        public decimal Строка104_5
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ПрЛизингП.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка104_6")]
        public decimal Строка104_6
        {
            get
            {
                // This is the КонПер ДеятБдж of ПрЛизингП, the partner of Строка104_3.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ПрЛизингП.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка104_7")]
        public decimal Строка104_7
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ПрЛизингП.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка104_8")]
        public decimal Строка104_8
        {
            get
            {
                // Like the sixth property of every group, this one ends in КонПер.Итого, which
                // gives a quick check when adding or editing a group.
                return _BalBdz.Актив.НефинАктив.НеФинАктП.ПрЛизингП.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка110_3")]
        public decimal Строка110_3
        {
            get
            {
                // Lines 110, 120, 130 and 140 read nodes directly under НефинАктив rather than
                // under НеФинАктП. They keep the same six-column pattern.
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзБС.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка110_4")]
        public decimal Строка110_4
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзБС.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка110_5")]
        public decimal Строка110_5
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзБС.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка110_6")]
        public decimal Строка110_6
        {
            get
            {
                // This is the КонПер ДеятБдж of НеФинАктИмКзБС, the partner of Строка110_3.
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзБС.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка110_7")]
        public decimal Строка110_7
        {
            get
            {
                // This is the КонПер middle column of НеФинАктИмКзБС. For 40.00 at the start and
                // 55.00 at the end, Строка110_4 and this getter give a rule a change of 15.00.
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзБС.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка110_8")]
        public decimal Строка110_8
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзБС.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка120_3")]
        public decimal Строка120_3
        {
            get
            {
                // Line 120 reads АмортИмКазн. The figure is returned with whatever sign the
                // document holds.
                return _BalBdz.Актив.НефинАктив.АмортИмКазн.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка120_4")]
        public decimal Строка120_4
        {
            get
            {
                // This is the НачГод middle column of АмортИмКазн. No getter rounds, so a stored
                // 15.375 comes back as 15.375 with its scale kept.
                return _BalBdz.Актив.НефинАктив.АмортИмКазн.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка120_5")]
        public decimal Строка120_5
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.АмортИмКазн.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка120_6")]
        public decimal Строка120_6
        {
            get
            {
                // This is the КонПер ДеятБдж of АмортИмКазн, the partner of Строка120_3.
                return _BalBdz.Актив.НефинАктив.АмортИмКазн.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка120_7")]
        public decimal Строка120_7
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.АмортИмКазн.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка120_8")]
        public decimal Строка120_8
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.АмортИмКазн.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка130_3")]
        public decimal Строка130_3
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзОС.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка130_4")]
        public decimal Строка130_4
        {
            get
            {
                // This is the НачГод middle column of НеФинАктИмКзОС. A rule subtracting
                // Строка130_4 from Строка130_7 gets the period's change for this cell: 80.00 at
                // the start and 50.00 at the end give −30.00.
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзОС.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка130_5")]
        public decimal Строка130_5
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзОС.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка130_6")]
        public decimal Строка130_6
        {
            get
            {
                // This is the КонПер ДеятБдж of НеФинАктИмКзОС, the partner of Строка130_3.
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзОС.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка130_7")]
        public decimal Строка130_7
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзОС.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка130_8")]
        public decimal Строка130_8
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.НеФинАктИмКзОС.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка140_3")]
        public decimal Строка140_3
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.ИзгГотовПрод.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка140_4")]
        public decimal Строка140_4
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.ИзгГотовПрод.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка140_5")]
        public decimal Строка140_5
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.ИзгГотовПрод.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка140_6")]
        public decimal Строка140_6
        {
            get
            {
                // This is the КонПер ДеятБдж of ИзгГотовПрод, the partner of Строка140_3.
                return _BalBdz.Актив.НефинАктив.ИзгГотовПрод.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка140_7")]
        public decimal Строка140_7
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.ИзгГотовПрод.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка140_8")]
        public decimal Строка140_8
        {
            get
            {
                // This is the last property that reads a single line inside НефинАктив. The next
                // group switches to the block total.
                return _BalBdz.Актив.НефинАктив.ИзгГотовПрод.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка150_3")]
        public decimal Строка150_3
        {
            get
            {
                // Line 150 reads НефинАктив.Итого, the reported total of the non-financial block.
                // Here the first Итого is the line node and the last one is the column. The value
                // is read, not summed from lines 100 to 140, so any difference between the total
                // and its parts stays visible to the rules.
                return _BalBdz.Актив.НефинАктив.Итого.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка150_4")]
        public decimal Строка150_4
        {
            get
            {
                return _BalBdz.Актив.НефинАктив.Итого.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка150_5")]
        public decimal Строка150_5
        {
            get
            {
                // Итого.НачГод.Итого is the block total in the total column. With 5 000.00 in
                // Строка150_3 and 700.00 in Строка150_4, a stored 5 700.00 here agrees with the
                // two columns. Any other stored value comes back unchanged for a rule to compare.
                return _BalBdz.Актив.НефинАктив.Итого.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка150_6")]
        public decimal Строка150_6
        {
            get
            {
                // This is the КонПер ДеятБдж of the block total, the partner of Строка150_3. A
                // rule comparing the two gets the block's change in that column.
                return _BalBdz.Актив.НефинАктив.Итого.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка150_7")]
        public decimal Строка150_7
        {
            get
            {
                // This is the КонПер middle column of the block total. Each line from 100 to 140
                // has its own _7 getter whose cell a rule can set against this one.
                return _BalBdz.Актив.НефинАктив.Итого.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка150_8")]
        public decimal Строка150_8
        {
            get
            {
                // This is the КонПер total column of the block total, the last property on the
                // НефинАктив side.
                return _BalBdz.Актив.НефинАктив.Итого.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка170_3")]
        public decimal Строка170_3
        {
            get
            {
                // From line 170 the paths run through ФинАктив. Line 170 reads ДенСрУчр.Всего as
                // reported, and lines 171 to 179 read the parts below it separately. A rule can
                // therefore set the reported total against the sum of the parts.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Всего.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка170_4")]
        public decimal Строка170_4
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Всего.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка170_5")]
        public decimal Строка170_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Всего.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка170_6")]
        public decimal Строка170_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Всего.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка170_7")]
        public decimal Строка170_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Всего.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка170_8")]
        public decimal Строка170_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Всего.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка171_3")]
        public decimal Строка171_3
        {
            get
            {
                // Lines 171 to 179 are the parts of ДенСрУчр. Each one reads a separate node, and
                // none depends on another property of this class.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ЛицСчОргКазн.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка171_4")]
        public decimal Строка171_4
        {
            get
            {
                // This is the НачГод middle column of ЛицСчОргКазн. It walks the same path as
                // Строка170_4 except for the node after ДенСрУчр.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ЛицСчОргКазн.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка171_5")]
        public decimal Строка171_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ЛицСчОргКазн.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка171_6")]
        public decimal Строка171_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ЛицСчОргКазн.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка171_7")]
        public decimal Строка171_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ЛицСчОргКазн.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка171_8")]
        public decimal Строка171_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ЛицСчОргКазн.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка172_3")]
        public decimal Строка172_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ОргКазнПут.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка172_4")]
        public decimal Строка172_4
        {
            get
            {
                // This is the НачГод middle column of ОргКазнПут. Its partner, Строка172_7, comes
                // three properties further on.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ОргКазнПут.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка172_5")]
        public decimal Строка172_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ОргКазнПут.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка172_6")]
        public decimal Строка172_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ОргКазнПут.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка172_7")]
        public decimal Строка172_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ОргКазнПут.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка172_8")]
        public decimal Строка172_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ОргКазнПут.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка173_3")]
        public decimal Строка173_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.СчетКО.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка173_4")]
        public decimal Строка173_4
        {
            get
            {
                // This is the НачГод middle column of СчетКО, the partner of Строка173_7.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.СчетКО.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка173_5")]
        public decimal Строка173_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.СчетКО.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка173_6")]
        public decimal Строка173_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.СчетКО.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка173_7")]
        public decimal Строка173_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.СчетКО.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка173_8")]
        public decimal Строка173_8
        {
            get
            {
                // This is the КонПер Итого of СчетКО. Like every part cell, it is read without
                // reference to ДенСрУчр.Всего.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.СчетКО.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка174_3")]
        public decimal Строка174_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.КОПут.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка174_4")]
        public decimal Строка174_4
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.КОПут.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка174_5")]
        public decimal Строка174_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.КОПут.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка174_6")]
        public decimal Строка174_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.КОПут.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка174_7")]
        public decimal Строка174_7
        {
            get
            {
                // This is the КонПер middle column of КОПут, the partner of Строка174_4.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.КОПут.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка174_8")]
        public decimal Строка174_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.КОПут.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка175_3")]
        public decimal Строка175_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.АккрСчетКО.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка175_4")]
        public decimal Строка175_4
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.АккрСчетКО.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка175_5")]
        public decimal Строка175_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.АккрСчетКО.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка175_6")]
        public decimal Строка175_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.АккрСчетКО.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка175_7")]
        public decimal Строка175_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.АккрСчетКО.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка175_8")]
        public decimal Строка175_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.АккрСчетКО.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка176_3")]
        public decimal Строка176_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ИнВалСчКО.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка176_4")]
        public decimal Строка176_4
        {
            get
            {
                // This is the НачГод middle column of ИнВалСчКО, the partner of Строка176_7.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ИнВалСчКО.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка176_5")]
        public decimal Строка176_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ИнВалСчКО.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка176_6")]
        public decimal Строка176_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ИнВалСчКО.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка176_7")]
        public decimal Строка176_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ИнВалСчКО.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка176_8")]
        public decimal Строка176_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ИнВалСчКО.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка177_3")]
        public decimal Строка177_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Касса.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка177_4")]
        public decimal Строка177_4
        {
            get
            {
                // This is the НачГод middle column of Касса, the partner of Строка177_7.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Касса.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка177_5")]
        public decimal Строка177_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Касса.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка177_6")]
        public decimal Строка177_6
        {
            get
            {
                // This is the КонПер ДеятБдж of Касса, the partner of Строка177_3.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Касса.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка177_7")]
        public decimal Строка177_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Касса.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка177_8")]
        public decimal Строка177_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.Касса.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка178_3")]
        public decimal Строка178_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ДенДокум.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка178_4")]
        public decimal Строка178_4
        {
            get
            {
                // This is the НачГод middle column of ДенДокум, the partner of Строка178_7.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ДенДокум.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка178_5")]
        public decimal Строка178_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ДенДокум.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка178_6")]
        public decimal Строка178_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ДенДокум.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка178_7")]
        public decimal Строка178_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ДенДокум.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка178_8")]
        public decimal Строка178_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.ДенДокум.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка179_3")]
        public decimal Строка179_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.РазмДепКО.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка179_4")]
        public decimal Строка179_4
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.РазмДепКО.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка179_5")]
        public decimal Строка179_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.РазмДепКО.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка179_6")]
        public decimal Строка179_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.РазмДепКО.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка179_7")]
        public decimal Строка179_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.РазмДепКО.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка179_8")]
        public decimal Строка179_8
        {
            get
            {
                // This is the КонПер Итого of РазмДепКО, the last ДенСрУчр property before the
                // ФинВлож group.
                return _BalBdz.Актив.ФинАктив.ДенСрУчр.РазмДепКО.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка210_3")]
        public decimal Строка210_3
        {
            get
            {
                // Line 210 reads ФинВлож.Всего as reported, and lines 211 to 213 read the parts
                // below it. Both sides of a sum check reach the rules exactly as submitted.
                return _BalBdz.Актив.ФинАктив.ФинВлож.Всего.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка210_4")]
        public decimal Строка210_4
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.Всего.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка210_5")]
        public decimal Строка210_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.Всего.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка210_6")]
        public decimal Строка210_6
        {
            get
            {
                // If Строка211_6, Строка212_6 and Строка213_6 return 300.00, 0 and 50.00, a rule
                // adding them gets 350.00 to compare with this getter's stored figure.
                return _BalBdz.Актив.ФинАктив.ФинВлож.Всего.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка210_7")]
        public decimal Строка210_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.Всего.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка210_8")]
        public decimal Строка210_8
        {
            get
            {
                // This is the КонПер total column of ФинВлож.Всего, the stored counterpart of
                // Строка211_8, Строка212_8 and Строка213_8.
                return _BalBdz.Актив.ФинАктив.ФинВлож.Всего.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка211_3")]
        public decimal Строка211_3
        {
            get
            {
                // Lines 211 to 213 are the parts of ФинВлож, read one node each. No property here
                // adds them to line 210.
                return _BalBdz.Актив.ФинАктив.ФинВлож.ЦенБумКрАкц.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка211_4")]
        public decimal Строка211_4
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.ЦенБумКрАкц.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка211_5")]
        public decimal Строка211_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.ЦенБумКрАкц.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка211_6")]
        public decimal Строка211_6
        {
            get
            {
                // This is the КонПер ДеятБдж of ЦенБумКрАкц, one of the three _6 cells a rule can
                // add up and compare with Строка210_6.
                return _BalBdz.Актив.ФинАктив.ФинВлож.ЦенБумКрАкц.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка211_7")]
        public decimal Строка211_7
        {
            get
            {
                // This is the КонПер middle column of ЦенБумКрАкц, the partner of Строка211_4.
                return _BalBdz.Актив.ФинАктив.ФинВлож.ЦенБумКрАкц.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка211_8")]
        public decimal Строка211_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.ЦенБумКрАкц.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка212_3")]
        public decimal Строка212_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.АкцИнКапит.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка212_4")]
        public decimal Строка212_4
        {
            get
            {
                // This is the НачГод middle column of АкцИнКапит, the partner of Строка212_7.
                return _BalBdz.Актив.ФинАктив.ФинВлож.АкцИнКапит.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка212_5")]
        public decimal Строка212_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.АкцИнКапит.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка212_6")]
        public decimal Строка212_6
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.АкцИнКапит.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка212_7")]
        public decimal Строка212_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.АкцИнКапит.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка212_8")]
        public decimal Строка212_8
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.АкцИнКапит.КонПер.Итого;
            }
        }
        [InCameralCheckName("Строка213_3")]
        public decimal Строка213_3
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.ИнФинАктив.НачГод.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка213_4")]
        public decimal Строка213_4
        {
            get
            {
                // This is the НачГод middle column of ИнФинАктив, the partner of Строка213_7.
                return _BalBdz.Актив.ФинАктив.ФинВлож.ИнФинАктив.НачГод.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка213_5")]
        public decimal Строка213_5
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.ИнФинАктив.НачГод.Итого;
            }
        }
        [InCameralCheckName("Строка213_6")]
        public decimal Строка213_6
        {
            get
            {
                // This is the КонПер ДеятБдж of ИнФинАктив, the partner of Строка213_3.
                return _BalBdz.Актив.ФинАктив.ФинВлож.ИнФинАктив.КонПер.ДеятБдж;
            }
        }
        [InCameralCheckName("Строка213_7")]
        public decimal Строка213_7
        {
            get
            {
                return _BalBdz.Актив.ФинАктив.ФинВлож.ИнФинАктив.КонПер.СрВремРасп;
            }
        }
        [InCameralCheckName("Строка213_8")]
        public decimal Строка213_8
        {
            get
            {
                // This КонПер Итого of ИнФинАктив is the last property. A property added after it
                // needs its own attribute and a path ending in one of the six period-and-column
                // pairs used above.
                return _BalBdz.Актив.ФинАктив.ФинВлож.ИнФинАктив.КонПер.Итого;
            }
        }
    }
}
