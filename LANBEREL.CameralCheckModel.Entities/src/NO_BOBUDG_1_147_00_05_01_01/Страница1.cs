/*
 * Exposes one page of a balance document as flat, read-only decimal cells, each named by a row
 * code and a column number, so callers never walk the nested document themselves. Each getter
 * follows the stored document through Актив.НефинАктив down to one leaf on every read, so nothing
 * is cached and later changes to the document show through. The row code picks the group (01x
 * БалансОС, 02x АмортОС, 03x ОстатОС) and, by its last digit, the subgroup: Всего (0), НедИмущУчр
 * (1), ИнДИмущУчр (3) or ПрЛизинг (4). Columns 3–5 read НачГод and 6–8 read КонПер, each as
 * ДеятБдж, СрВремРасп, Итого.
 */
using LANBEREL.Utility;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOBUDG_1_147_00_05_01_01
{
	public class Страница1
	{
		/// <summary>
		/// This is the only state in the class. Every property reads through it, and it is set once
		/// in the constructor and never reassigned here.
		/// </summary>
		private ФайлДокументБалансБдж _BalBdz;
		/// <summary>
		/// No null check is made, so a null document is accepted here and fails only later, with a
		/// NullReferenceException on the first property read.
		/// </summary>
		public Страница1(ФайлДокументБалансБдж BalBdz)
		{
			this._BalBdz=BalBdz;
		}

		/// <summary>
		/// Each property carries an InCameralCheckName whose string equals the property name. Every
		/// property in this class follows that pattern, so a new cell should repeat the name
		/// identically in both places. Example: Строка010_3 is row 010 (БалансОС, Всего) and column
		/// 3 (НачГод, ДеятБдж).
		/// </summary>
		[InCameralCheckName("Строка010_3")]
		public decimal Строка010_3
		{
			get
			{
				// If any link in this chain is null at read time, the getter throws instead of
				// returning zero. The same holds for every getter below, since none of them guards
				// the path.
				return _BalBdz.Актив.НефинАктив.БалансОС.Всего.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка010_4")]
		public decimal Строка010_4
		{
			get
			{
				// Column 4 always reads the СрВремРасп leaf, sitting between ДеятБдж (column 3)
				// and Итого (column 5).
				return _BalBdz.Актив.НефинАктив.БалансОС.Всего.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка010_5")]
		public decimal Строка010_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.Всего.НачГод.Итого;
			}
		}
		/// <summary>
		/// Columns 6 to 8 repeat columns 3 to 5 but read КонПер instead of НачГод, so column n+3 is
		/// the КонПер counterpart of column n.
		/// </summary>
		[InCameralCheckName("Строка010_6")]
		public decimal Строка010_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.Всего.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка010_7")]
		public decimal Строка010_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.Всего.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка010_8")]
		public decimal Строка010_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.Всего.КонПер.Итого;
			}
		}
		/// <summary>
		/// Row 011 keeps the БалансОС group but switches the subgroup to НедИмущУчр. Rows ending in
		/// 1 read this subgroup in each of the three groups.
		/// </summary>
		[InCameralCheckName("Строка011_3")]
		public decimal Строка011_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.НедИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка011_4")]
		public decimal Строка011_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.НедИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка011_5")]
		public decimal Строка011_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.НедИмущУчр.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка011_6")]
		public decimal Строка011_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.НедИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка011_7")]
		public decimal Строка011_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.НедИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка011_8")]
		public decimal Строка011_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.НедИмущУчр.КонПер.Итого;
			}
		}

		/// <summary>
		/// Row 013 reads ИнДИмущУчр. Rows ending in 3 map to this subgroup in all three groups on
		/// this page.
		/// </summary>
		[InCameralCheckName("Строка013_3")]
		public decimal Строка013_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ИнДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка013_4")]
		public decimal Строка013_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ИнДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка013_5")]
		public decimal Строка013_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ИнДИмущУчр.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка013_6")]
		public decimal Строка013_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ИнДИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка013_7")]
		public decimal Строка013_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ИнДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка013_8")]
		public decimal Строка013_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ИнДИмущУчр.КонПер.Итого;
			}
		}
		/// <summary>
		/// Row 014 reads ПрЛизинг, the last БалансОС subgroup exposed here. Rows ending in 4 map to
		/// it throughout.
		/// </summary>
		[InCameralCheckName("Строка014_3")]
		public decimal Строка014_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ПрЛизинг.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка014_4")]
		public decimal Строка014_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ПрЛизинг.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка014_5")]
		public decimal Строка014_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ПрЛизинг.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка014_6")]
		public decimal Строка014_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ПрЛизинг.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка014_7")]
		public decimal Строка014_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ПрЛизинг.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка014_8")]
		public decimal Строка014_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.БалансОС.ПрЛизинг.КонПер.Итого;
			}
		}
		/// <summary>
		/// From row 020 the group changes to АмортОС while the subgroup and column layout stays the
		/// same. For example, Строка020_5 mirrors Строка010_5 but reads АмортОС.Всего.НачГод.Итого.
		/// </summary>
		[InCameralCheckName("Строка020_3")]
		public decimal Строка020_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.Всего.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка020_4")]
		public decimal Строка020_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.Всего.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка020_5")]
		public decimal Строка020_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.Всего.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка020_6")]
		public decimal Строка020_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.Всего.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка020_7")]
		public decimal Строка020_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.Всего.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка020_8")]
		public decimal Строка020_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.Всего.КонПер.Итого;
			}
		}

		/// <summary>
		/// Row 021 is the НедИмущУчр subgroup under АмортОС, matching row 011 under БалансОС.
		/// </summary>
		[InCameralCheckName("Строка021_3")]
		public decimal Строка021_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.НедИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка021_4")]
		public decimal Строка021_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.НедИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка021_5")]
		public decimal Строка021_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.НедИмущУчр.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка021_6")]
		public decimal Строка021_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.НедИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка021_7")]
		public decimal Строка021_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.НедИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка021_8")]
		public decimal Строка021_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.НедИмущУчр.КонПер.Итого;
			}
		}
		/// <summary>
		/// Row 023 is the ИнДИмущУчр subgroup under АмортОС, matching row 013.
		/// </summary>
		[InCameralCheckName("Строка023_3")]
		public decimal Строка023_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ИнДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка023_4")]
		public decimal Строка023_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ИнДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка023_5")]
		public decimal Строка023_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ИнДИмущУчр.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка023_6")]
		public decimal Строка023_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ИнДИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка023_7")]
		public decimal Строка023_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ИнДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка023_8")]
		public decimal Строка023_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ИнДИмущУчр.КонПер.Итого;
			}
		}

		/// <summary>
		/// Row 024 is the ПрЛизинг subgroup under АмортОС, matching row 014.
		/// </summary>
		[InCameralCheckName("Строка024_3")]
		public decimal Строка024_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ПрЛизинг.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка024_4")]
		public decimal Строка024_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ПрЛизинг.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка024_5")]
		public decimal Строка024_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ПрЛизинг.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка024_6")]
		public decimal Строка024_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ПрЛизинг.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка024_7")]
		public decimal Строка024_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ПрЛизинг.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка024_8")]
		public decimal Строка024_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортОС.ПрЛизинг.КонПер.Итого;
			}
		}
		/// <summary>
		/// From row 030 the group changes to ОстатОС, again with the same subgroups and columns.
		/// Строка030_3 therefore parallels Строка010_3 and Строка020_3 at the same depth.
		/// </summary>
		[InCameralCheckName("Строка030_3")]
		public decimal Строка030_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.Всего.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка030_4")]
		public decimal Строка030_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.Всего.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка030_5")]
		public decimal Строка030_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.Всего.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка030_6")]
		public decimal Строка030_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.Всего.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка030_7")]
		public decimal Строка030_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.Всего.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка030_8")]
		public decimal Строка030_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.Всего.КонПер.Итого;
			}
		}
		/// <summary>
		/// Row 031 reads ОстатОС.НедИмущУчр, the third group in the repeated 0, 1, 3, 4 subgroup
		/// sequence.
		/// </summary>
		[InCameralCheckName("Строка031_3")]
		public decimal Строка031_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.НедИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка031_4")]
		public decimal Строка031_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.НедИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка031_5")]
		public decimal Строка031_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.НедИмущУчр.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка031_6")]
		public decimal Строка031_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.НедИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка031_7")]
		public decimal Строка031_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.НедИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка031_8")]
		public decimal Строка031_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.НедИмущУчр.КонПер.Итого;
			}
		}

		/// <summary>
		/// Row 033 reads ОстатОС.ИнДИмущУчр.
		/// </summary>
		[InCameralCheckName("Строка033_3")]
		public decimal Строка033_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ИнДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка033_4")]
		public decimal Строка033_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ИнДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка033_5")]
		public decimal Строка033_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ИнДИмущУчр.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка033_6")]
		public decimal Строка033_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ИнДИмущУчр.КонПер.ДеятБдж;
			}
		}

		/// <summary>
		/// Worked trace: in Строка033_7, the row prefix 03 gives ОстатОС and the last row digit 3
		/// gives ИнДИмущУчр. Column 7 is column 4 plus three, so it reads КонПер.СрВремРасп.
		/// </summary>
		[InCameralCheckName("Строка033_7")]
		public decimal Строка033_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ИнДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка033_8")]
		public decimal Строка033_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ИнДИмущУчр.КонПер.Итого;
			}
		}

		/// <summary>
		/// Row 034 reads ОстатОС.ПрЛизинг and closes the grid of three groups, four subgroups and
		/// six columns.
		/// </summary>
		[InCameralCheckName("Строка034_3")]
		public decimal Строка034_3
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ПрЛизинг.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка034_4")]
		public decimal Строка034_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ПрЛизинг.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка034_5")]
		public decimal Строка034_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ПрЛизинг.НачГод.Итого;
			}
		}
		[InCameralCheckName("Строка034_6")]
		public decimal Строка034_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ПрЛизинг.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка034_7")]
		public decimal Строка034_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ПрЛизинг.КонПер.СрВремРасп;
			}
		}

		/// <summary>
		/// Строка034_8 reads ОстатОС.ПрЛизинг.КонПер.Итого, the final combination of group,
		/// subgroup, period and column in this class.
		/// </summary>
		[InCameralCheckName("Строка034_8")]
		public decimal Строка034_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ОстатОС.ПрЛизинг.КонПер.Итого;
			}
		}
	}
}
