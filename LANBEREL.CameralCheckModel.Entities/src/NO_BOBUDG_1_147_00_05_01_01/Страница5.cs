/*
 * Presents one section of a balance-sheet document as a flat page of read-only decimal cells, each
 * named Строка followed by a row number and a column number. The constructor stores a reference to
 * the section object, and every getter walks a fixed path into it on each read, so nothing is
 * cached in this class. Columns 3 to 5 come from the НачГод group and columns 6 to 8 from the
 * КонПер group, taking ДеятБдж, СрВремРасп and Итого in that order. Rows 470 to 474 read from
 * РасчКДолгОбяз, row 490 from РасчПрОбяз and rows 510 to 516 from РасчПлатБюдж.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOBUDG_1_147_00_05_01_01
{
	/// <summary>
	/// Each property carries an InCameralCheckName attribute whose string repeats the property name
	/// exactly, so a new cell follows the pattern only if the attribute text and the property name
	/// share the same row_column suffix. The row number picks the path and the column number picks
	/// the group and field: Строка471_6, for example, reads
	/// РасчКДолгОбяз.ДолгОбязРуб.КонПер.ДеятБдж.
	/// </summary>
	public class Страница5
	{
		/// <summary>
		/// Section every getter reads from; it is set once in the constructor and never reassigned
		/// here, so one page instance stays bound to one section object for its lifetime.
		/// </summary>
		private ФайлДокументБалансБджПассивОбязат _BalBdz;
		/// <summary>
		/// Accepts the section without a null check, so a null argument does not fail here but
		/// surfaces later, as a NullReferenceException on the first property read.
		/// </summary>
		public Страница5(ФайлДокументБалансБджПассивОбязат BalBdz)
		{
			_BalBdz = BalBdz;
		}

		/// <summary>
		/// Column 3 of every row reads ДеятБдж under НачГод. If any link in the chain
		/// _BalBdz.РасчКДолгОбяз.Всего.НачГод is a null reference, the read throws rather than
		/// returning zero.
		/// </summary>
		[InCameralCheckName("Строка470_3")]
		public decimal Строка470_3
		{
			get { return _BalBdz.РасчКДолгОбяз.Всего.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка470_4")]
		public decimal Строка470_4
		{
			get { return _BalBdz.РасчКДолгОбяз.Всего.НачГод.СрВремРасп; }
		}
		/// <summary>
		/// Column 5 returns the stored Итого value as it is; it is not computed from columns 3 and
		/// 4 here, so a section whose Итого differs from ДеятБдж plus СрВремРасп passes that
		/// difference through unchanged.
		/// </summary>
		[InCameralCheckName("Строка470_5")]
		public decimal Строка470_5
		{
			get { return _BalBdz.РасчКДолгОбяз.Всего.НачГод.Итого; }
		}
		/// <summary>
		/// Columns 6 to 8 read the same three fields as columns 3 to 5 but from КонПер instead of
		/// НачГод, so Строка470_6 is the КонПер counterpart of Строка470_3.
		/// </summary>
		[InCameralCheckName("Строка470_6")]
		public decimal Строка470_6
		{
			get { return _BalBdz.РасчКДолгОбяз.Всего.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка470_7")]
		public decimal Строка470_7
		{
			get { return _BalBdz.РасчКДолгОбяз.Всего.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка470_8")]
		public decimal Строка470_8
		{
			get { return _BalBdz.РасчКДолгОбяз.Всего.КонПер.Итого; }
		}
		/// <summary>
		/// Rows 471 to 474 use the same column layout as row 470 but read the ДолгОбязРуб,
		/// ДолгОбязИнКр, ГосГарант and ДолгОбязВал subgroups of РасчКДолгОбяз instead of its Всего
		/// subgroup; no total of these rows is compared with row 470 here.
		/// </summary>
		[InCameralCheckName("Строка471_3")]
		public decimal Строка471_3
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязРуб.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка471_4")]
		public decimal Строка471_4
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязРуб.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка471_5")]
		public decimal Строка471_5
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязРуб.НачГод.Итого; }
		}
		[InCameralCheckName("Строка471_6")]
		public decimal Строка471_6
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязРуб.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка471_7")]
		public decimal Строка471_7
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязРуб.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка471_8")]
		public decimal Строка471_8
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязРуб.КонПер.Итого; }
		}
		/// <summary>
		/// Row 472 reads ДолгОбязИнКр; its six cells map to the fields in the same order as row
		/// 471, so Строка472_5 reads ДолгОбязИнКр.НачГод.Итого.
		/// </summary>
		[InCameralCheckName("Строка472_3")]
		public decimal Строка472_3
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязИнКр.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка472_4")]
		public decimal Строка472_4
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязИнКр.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка472_5")]
		public decimal Строка472_5
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязИнКр.НачГод.Итого; }
		}
		[InCameralCheckName("Строка472_6")]
		public decimal Строка472_6
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязИнКр.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка472_7")]
		public decimal Строка472_7
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязИнКр.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка472_8")]
		public decimal Строка472_8
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязИнКр.КонПер.Итого; }
		}
		[InCameralCheckName("Строка473_3")]
		public decimal Строка473_3
		{
			get { return _BalBdz.РасчКДолгОбяз.ГосГарант.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка473_4")]
		public decimal Строка473_4
		{
			get { return _BalBdz.РасчКДолгОбяз.ГосГарант.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка473_5")]
		public decimal Строка473_5
		{
			get { return _BalBdz.РасчКДолгОбяз.ГосГарант.НачГод.Итого; }
		}
		[InCameralCheckName("Строка473_6")]
		public decimal Строка473_6
		{
			get { return _BalBdz.РасчКДолгОбяз.ГосГарант.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка473_7")]
		public decimal Строка473_7
		{
			get { return _BalBdz.РасчКДолгОбяз.ГосГарант.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка473_8")]
		public decimal Строка473_8
		{
			get { return _BalBdz.РасчКДолгОбяз.ГосГарант.КонПер.Итого; }
		}
		/// <summary>
		/// Row 474 is the last row read from РасчКДолгОбяз; the page then jumps straight to row
		/// 490, and no cells exist for the numbers in between.
		/// </summary>
		[InCameralCheckName("Строка474_3")]
		public decimal Строка474_3
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязВал.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка474_4")]
		public decimal Строка474_4
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязВал.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка474_5")]
		public decimal Строка474_5
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязВал.НачГод.Итого; }
		}
		[InCameralCheckName("Строка474_6")]
		public decimal Строка474_6
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязВал.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка474_7")]
		public decimal Строка474_7
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязВал.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка474_8")]
		public decimal Строка474_8
		{
			get { return _BalBdz.РасчКДолгОбяз.ДолгОбязВал.КонПер.Итого; }
		}
		/// <summary>
		/// Row 490 differs in shape: РасчПрОбяз holds НачГод and КонПер directly, with no subgroup
		/// such as Всего between them, so its paths are one step shorter than those of rows 470 to
		/// 474 and 510 to 516.
		/// </summary>
		[InCameralCheckName("Строка490_3")]
		public decimal Строка490_3
		{
			get { return _BalBdz.РасчПрОбяз.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка490_4")]
		public decimal Строка490_4
		{
			get { return _BalBdz.РасчПрОбяз.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка490_5")]
		public decimal Строка490_5
		{
			get { return _BalBdz.РасчПрОбяз.НачГод.Итого; }
		}
		[InCameralCheckName("Строка490_6")]
		public decimal Строка490_6
		{
			get { return _BalBdz.РасчПрОбяз.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка490_7")]
		public decimal Строка490_7
		{
			get { return _BalBdz.РасчПрОбяз.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка490_8")]
		public decimal Строка490_8
		{
			get { return _BalBdz.РасчПрОбяз.КонПер.Итого; }
		}
		/// <summary>
		/// Row 510 reads the Всего subgroup of РасчПлатБюдж, and rows 511 to 516 read its РасчНДФЛ,
		/// РасчВзнОСС, РасчПриб, РасчНДС, РасчИнПлат and РасчВзнМПС subgroups in that order, one
		/// row per subgroup.
		/// </summary>
		[InCameralCheckName("Строка510_3")]
		public decimal Строка510_3
		{
			get { return _BalBdz.РасчПлатБюдж.Всего.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка510_4")]
		public decimal Строка510_4
		{
			get { return _BalBdz.РасчПлатБюдж.Всего.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка510_5")]
		public decimal Строка510_5
		{
			get { return _BalBdz.РасчПлатБюдж.Всего.НачГод.Итого; }
		}
		[InCameralCheckName("Строка510_6")]
		public decimal Строка510_6
		{
			get { return _BalBdz.РасчПлатБюдж.Всего.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка510_7")]
		public decimal Строка510_7
		{
			get { return _BalBdz.РасчПлатБюдж.Всего.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка510_8")]
		public decimal Строка510_8
		{
			get { return _BalBdz.РасчПлатБюдж.Всего.КонПер.Итого; }
		}
		/// <summary>
		/// Row 511 keeps the shared column layout, so Строка511_8 traces to
		/// _BalBdz.РасчПлатБюдж.РасчНДФЛ.КонПер.Итого.
		/// </summary>
		[InCameralCheckName("Строка511_3")]
		public decimal Строка511_3
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДФЛ.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка511_4")]
		public decimal Строка511_4
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДФЛ.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка511_5")]
		public decimal Строка511_5
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДФЛ.НачГод.Итого; }
		}
		[InCameralCheckName("Строка511_6")]
		public decimal Строка511_6
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДФЛ.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка511_7")]
		public decimal Строка511_7
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДФЛ.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка511_8")]
		public decimal Строка511_8
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДФЛ.КонПер.Итого; }
		}
		/// <summary>
		/// Row 512 reads РасчВзнОСС; as with every row, a missing subgroup in the section makes all
		/// six of its cells throw on read rather than just one.
		/// </summary>
		[InCameralCheckName("Строка512_3")]
		public decimal Строка512_3
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнОСС.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка512_4")]
		public decimal Строка512_4
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнОСС.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка512_5")]
		public decimal Строка512_5
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнОСС.НачГод.Итого; }
		}
		[InCameralCheckName("Строка512_6")]
		public decimal Строка512_6
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнОСС.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка512_7")]
		public decimal Строка512_7
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнОСС.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка512_8")]
		public decimal Строка512_8
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнОСС.КонПер.Итого; }
		}
		/// <summary>
		/// Row 513 reads РасчПриб through the same НачГод and КонПер groups; swapping a group name
		/// here would silently move a value between columns 3 to 5 and 6 to 8.
		/// </summary>
		[InCameralCheckName("Строка513_3")]
		public decimal Строка513_3
		{
			get { return _BalBdz.РасчПлатБюдж.РасчПриб.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка513_4")]
		public decimal Строка513_4
		{
			get { return _BalBdz.РасчПлатБюдж.РасчПриб.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка513_5")]
		public decimal Строка513_5
		{
			get { return _BalBdz.РасчПлатБюдж.РасчПриб.НачГод.Итого; }
		}
		[InCameralCheckName("Строка513_6")]
		public decimal Строка513_6
		{
			get { return _BalBdz.РасчПлатБюдж.РасчПриб.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка513_7")]
		public decimal Строка513_7
		{
			get { return _BalBdz.РасчПлатБюдж.РасчПриб.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка513_8")]
		public decimal Строка513_8
		{
			get { return _BalBdz.РасчПлатБюдж.РасчПриб.КонПер.Итого; }
		}
		/// <summary>
		/// Row 514 reads РасчНДС with the standard column layout.
		/// </summary>
		[InCameralCheckName("Строка514_3")]
		public decimal Строка514_3
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДС.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка514_4")]
		public decimal Строка514_4
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДС.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка514_5")]
		public decimal Строка514_5
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДС.НачГод.Итого; }
		}
		[InCameralCheckName("Строка514_6")]
		public decimal Строка514_6
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДС.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка514_7")]
		public decimal Строка514_7
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДС.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка514_8")]
		public decimal Строка514_8
		{
			get { return _BalBdz.РасчПлатБюдж.РасчНДС.КонПер.Итого; }
		}
		/// <summary>
		/// Row 515 reads РасчИнПлат with the standard column layout.
		/// </summary>
		[InCameralCheckName("Строка515_3")]
		public decimal Строка515_3
		{
			get { return _BalBdz.РасчПлатБюдж.РасчИнПлат.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка515_4")]
		public decimal Строка515_4
		{
			get { return _BalBdz.РасчПлатБюдж.РасчИнПлат.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка515_5")]
		public decimal Строка515_5
		{
			get { return _BalBdz.РасчПлатБюдж.РасчИнПлат.НачГод.Итого; }
		}
		[InCameralCheckName("Строка515_6")]
		public decimal Строка515_6
		{
			get { return _BalBdz.РасчПлатБюдж.РасчИнПлат.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка515_7")]
		public decimal Строка515_7
		{
			get { return _BalBdz.РасчПлатБюдж.РасчИнПлат.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка515_8")]
		public decimal Строка515_8
		{
			get { return _BalBdz.РасчПлатБюдж.РасчИнПлат.КонПер.Итого; }
		}
		/// <summary>
		/// Row 516 is the last row on this page. Because each read walks the whole chain again, two
		/// reads of the same cell can return different values if the section object is changed
		/// between them.
		/// </summary>
		[InCameralCheckName("Строка516_3")]
		public decimal Строка516_3
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнМПС.НачГод.ДеятБдж; }
		}
		[InCameralCheckName("Строка516_4")]
		public decimal Строка516_4
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнМПС.НачГод.СрВремРасп; }
		}
		[InCameralCheckName("Строка516_5")]
		public decimal Строка516_5
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнМПС.НачГод.Итого; }
		}
		[InCameralCheckName("Строка516_6")]
		public decimal Строка516_6
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнМПС.КонПер.ДеятБдж; }
		}
		[InCameralCheckName("Строка516_7")]
		public decimal Строка516_7
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнМПС.КонПер.СрВремРасп; }
		}
		[InCameralCheckName("Строка516_8")]
		public decimal Строка516_8
		{
			get { return _BalBdz.РасчПлатБюдж.РасчВзнМПС.КонПер.Итого; }
		}
	}
}
