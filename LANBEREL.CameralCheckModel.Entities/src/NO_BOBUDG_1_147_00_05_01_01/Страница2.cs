/*
 * Exposes the figures of one balance document as flat, named decimal values for camera-check
 * lookups. Each read-only property walks from the stored document through Актив.НефинАктив into
 * one branch and returns a single leaf value, with no arithmetic, rounding or defaulting. The
 * property name encodes the row and column, and the same text is repeated in its
 * InCameralCheckName attribute. Columns 3 to 5 read the НачГод node and columns 6 to 8 read the
 * КонПер node; within each node they take ДеятБдж, СрВремРасп and Итого in that order. The only
 * state is the document reference passed to the constructor.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOBUDG_1_147_00_05_01_01
{
    /// <summary>
    /// A thin view over the document, holding no figures of its own. Every getter re-reads the
    /// document on each call, so values always reflect the document's current contents. When adding
    /// a row, keep the attribute string identical to the property name and follow the
    /// column-to-node pattern used by the existing rows.
    /// </summary>
    public class Страница2
    {
		/// <summary>
		/// The single source for every property; it is assigned once in the constructor and never
		/// reassigned in this class.
		/// </summary>
		private ФайлДокументБалансБдж _BalBdz;
        /// <summary>
        /// The document is stored as given, with no validation or copying, and nothing is read from
        /// it until a getter runs. A problem with the argument or its nested nodes therefore
        /// surfaces only on the first property access, not here.
        /// </summary>
        public Страница2(ФайлДокументБалансБдж BalBdz)
        {
			_BalBdz = BalBdz; 
		}

		#region НЕФИНАНСОВЫЕ АКТИВЫ

		#region НЕМАТЕРИАЛЬНЫЕ АКТИВЫ БС

		/* 040 - Итого: в том числе: */
		[InCameralCheckName("Строка040_3")]
		public decimal Строка040_3
		{
			get
			{
				// Column suffix 3 maps to the start-of-year node НачГод and its ДеятБдж leaf. The
				// path here is НеМатАктБС.Всего.НачГод.ДеятБдж.
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.Всего.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка040_4")]
		public decimal Строка040_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.Всего.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка040_5")]
		public decimal Строка040_5
		{
			get
			{
				// Column 5 returns the stored Итого leaf rather than summing columns 3 and 4, so
				// any agreement between them depends on the document's own data.
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.Всего.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка040_6")]
		public decimal Строка040_6
		{
			get
			{
				// From column 6 onward the getters switch from НачГод to КонПер while keeping the
				// same leaf order: 6 reads ДеятБдж, 7 reads СрВремРасп and 8 reads Итого.
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.Всего.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка040_7")]
		public decimal Строка040_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.Всего.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка040_8")]
		public decimal Строка040_8
		{
			get
			{
				// The end-of-period total for row 040, which closes the Всего group of НеМатАктБС.
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.Всего.КонПер.Итого;
			}
		}

		/* 042 - из них: права пользования нематериальными активами, активы в форме, приобретенные учреждением в рамках операций с целевыми средствами */
		[InCameralCheckName("Строка042_3")]
		public decimal Строка042_3
		{
			get
			{
				// Row 042 stays inside НеМатАктБС but reads its ИнДИмущУчр sub-node instead of
				// Всего. The column mapping is the same as for row 040.
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ИнДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка042_4")]
		public decimal Строка042_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ИнДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка042_5")]
		public decimal Строка042_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ИнДИмущУчр.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка042_6")]
		public decimal Строка042_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ИнДИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка042_7")]
		public decimal Строка042_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ИнДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка042_8")]
		public decimal Строка042_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ИнДИмущУчр.КонПер.Итого;
			}
		}

		/* 043 - из них: нематериальные активы, полученные учреждением в рамках концессионных соглашений и прочих подобных договоров */
		[InCameralCheckName("Строка043_3")]
		public decimal Строка043_3
		{
			get
			{
				// Row 043 reads the ПрЛизинг sub-node of НеМатАктБС. Rows 053, 063 and 094 use the
				// same sub-node name under their own branches.
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ПрЛизинг.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка043_4")]
		public decimal Строка043_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ПрЛизинг.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка043_5")]
		public decimal Строка043_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ПрЛизинг.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка043_6")]
		public decimal Строка043_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ПрЛизинг.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка043_7")]
		public decimal Строка043_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ПрЛизинг.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка043_8")]
		public decimal Строка043_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктБС.ПрЛизинг.КонПер.Итого;
			}
		}

		/* 050 - Амортизация – Итого: в том числе: */
		[InCameralCheckName("Строка050_3")]
		public decimal Строка050_3
		{
			get
			{
				// Rows 050 to 053 leave НеМатАктБС and read the separate АмортНмА branch. It has
				// the same Всего, ИнДИмущУчр and ПрЛизинг sub-nodes, so each amortisation row
				// mirrors an asset row with the same sub-node.
				return _BalBdz.Актив.НефинАктив.АмортНмА.Всего.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка050_4")]
		public decimal Строка050_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.Всего.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка050_5")]
		public decimal Строка050_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.Всего.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка050_6")]
		public decimal Строка050_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.Всего.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка050_7")]
		public decimal Строка050_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.Всего.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка050_8")]
		public decimal Строка050_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.Всего.КонПер.Итого;
			}
		}

		/* 052 - в том числе по правам пользования нематериальными активами, активам в форме, приобретенным учреждением в рамках операций с целевыми средствами */
		[InCameralCheckName("Строка052_3")]
		public decimal Строка052_3
		{
			get
			{
				// This reads АмортНмА.ИнДИмущУчр, the same sub-node name that row 042 reads under
				// НеМатАктБС.
				return _BalBdz.Актив.НефинАктив.АмортНмА.ИнДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка052_4")]
		public decimal Строка052_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ИнДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка052_5")]
		public decimal Строка052_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ИнДИмущУчр.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка052_6")]
		public decimal Строка052_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ИнДИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка052_7")]
		public decimal Строка052_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ИнДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка052_8")]
		public decimal Строка052_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ИнДИмущУчр.КонПер.Итого;
			}
		}

		/* 053 - в том числе по нематериальным активам, полученным учреждением в рамках концессионных соглашений и прочих подобных договоров */
		[InCameralCheckName("Строка053_3")]
		public decimal Строка053_3
		{
			get
			{
				// This reads АмортНмА.ПрЛизинг, following the same start-of-year and ДеятБдж
				// pattern as column 3 of the other rows.
				return _BalBdz.Актив.НефинАктив.АмортНмА.ПрЛизинг.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка053_4")]
		public decimal Строка053_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ПрЛизинг.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка053_5")]
		public decimal Строка053_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ПрЛизинг.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка053_6")]
		public decimal Строка053_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ПрЛизинг.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка053_7")]
		public decimal Строка053_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.АмортНмА.ПрЛизинг.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка053_8")]
		public decimal Строка053_8
		{
			get
			{
				// The last amortisation value, Строка053_8, reads АмортНмА.ПрЛизинг.КонПер.Итого.
				return _BalBdz.Актив.НефинАктив.АмортНмА.ПрЛизинг.КонПер.Итого;
			}
		}
		#endregion

		#region НЕ МАТЕРИАЛЬНЫЕ АКТИВЫ ОС

		/* 060 - Итого: в том числе: */
		[InCameralCheckName("Строка060_3")]
		public decimal Строка060_3
		{
			get
			{
				// Rows 060 to 063 read the НеМатАктОС branch, which has the same three sub-nodes
				// as НеМатАктБС. The paths differ only in the branch name, so a change to one
				// group does not affect the other.
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.Всего.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка060_4")]
		public decimal Строка060_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.Всего.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка060_5")]
		public decimal Строка060_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.Всего.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка060_6")]
		public decimal Строка060_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.Всего.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка060_7")]
		public decimal Строка060_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.Всего.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка060_8")]
		public decimal Строка060_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.Всего.КонПер.Итого;
			}
		}

		/* 062 - из них: права пользования основными средствами, нематериальные активы в рамках операций с целевыми средствами */
		[InCameralCheckName("Строка062_3")]
		public decimal Строка062_3
		{
			get
			{
				// Row 062 reads НеМатАктОС.ИнДИмущУчр, with columns mapped exactly as for row 042.
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ИнДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка062_4")]
		public decimal Строка062_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ИнДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка062_5")]
		public decimal Строка062_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ИнДИмущУчр.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка062_6")]
		public decimal Строка062_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ИнДИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка062_7")]
		public decimal Строка062_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ИнДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка062_8")]
		public decimal Строка062_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ИнДИмущУчр.КонПер.Итого;
			}
		}

		/* 063 - из них: нематериальные активы, полученные учреждением в рамках концессионных соглашений и прочих подобных договоров */
		[InCameralCheckName("Строка063_3")]
		public decimal Строка063_3
		{
			get
			{
				// Row 063 reads НеМатАктОС.ПрЛизинг.
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ПрЛизинг.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка063_4")]
		public decimal Строка063_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ПрЛизинг.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка063_5")]
		public decimal Строка063_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ПрЛизинг.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка063_6")]
		public decimal Строка063_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ПрЛизинг.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка063_7")]
		public decimal Строка063_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ПрЛизинг.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка063_8")]
		public decimal Строка063_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеМатАктОС.ПрЛизинг.КонПер.Итого;
			}
		}
		#endregion

		#region НЕПРОИЗВЕДЕННЫЕ АКТИВЫ

		/* 070 - Итого: */
		[InCameralCheckName("Строка070_3")]
		public decimal Строка070_3
		{
			get
			{
				// НеПроизвАкт has no Всего or other sub-node level: НачГод and КонПер hang
				// directly off it. Row 070 therefore has a single set of six properties.
				return _BalBdz.Актив.НефинАктив.НеПроизвАкт.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка070_4")]
		public decimal Строка070_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеПроизвАкт.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка070_5")]
		public decimal Строка070_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеПроизвАкт.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка070_6")]
		public decimal Строка070_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеПроизвАкт.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка070_7")]
		public decimal Строка070_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеПроизвАкт.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка070_8")]
		public decimal Строка070_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.НеПроизвАкт.КонПер.Итого;
			}
		}
		#endregion

		#region МАТЕРИАЛЬНЫЕ ЗАПАСЫ

		/* 080 - Материальные запасы - Итого: в том числе: */
		[InCameralCheckName("Строка080_3")]
		public decimal Строка080_3
		{
			get
			{
				// МатЗапас is read the same way as НеПроизвАкт, going straight to НачГод and
				// КонПер. Row 080 has no companion sub-rows in this class.
				return _BalBdz.Актив.НефинАктив.МатЗапас.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка080_4")]
		public decimal Строка080_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.МатЗапас.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка080_5")]
		public decimal Строка080_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.МатЗапас.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка080_6")]
		public decimal Строка080_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.МатЗапас.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка080_7")]
		public decimal Строка080_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.МатЗапас.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка080_8")]
		public decimal Строка080_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.МатЗапас.КонПер.Итого;
			}
		}
		#endregion

		#region ВЛОЖЕНИЯ В НЕФИНАНСОВЫЕ АКТИВЫ

		/* 090 - Вложения в нефинансовые активы - Итого: в том числе */
		[InCameralCheckName("Строка090_3")]
		public decimal Строка090_3
		{
			get
			{
				// Rows 090 to 094 read the ВложНеФинАкт branch. Row 090 takes its Всего node, like
				// the total rows of the asset groups.
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.Всего.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка090_4")]
		public decimal Строка090_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.Всего.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка090_5")]
		public decimal Строка090_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.Всего.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка090_6")]
		public decimal Строка090_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.Всего.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка090_7")]
		public decimal Строка090_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.Всего.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка090_8")]
		public decimal Строка090_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.Всего.КонПер.Итого;
			}
		}

		/* 091 - Вложения в нефинансовые активы, отражаемые по праву пользования основными средствами (нефинансовыми активами имущества казны), нематериальными активами */
		[InCameralCheckName("Строка091_3")]
		public decimal Строка091_3
		{
			get
			{
				// Row 091 reads the НеДИмущУчр sub-node of ВложНеФинАкт. This is a different
				// member name from the ИнДИмущУчр read by row 093, so the two rows return values
				// from separate nodes.
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.НеДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка091_4")]
		public decimal Строка091_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.НеДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка091_5")]
		public decimal Строка091_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.НеДИмущУчр.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка091_6")]
		public decimal Строка091_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.НеДИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка091_7")]
		public decimal Строка091_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.НеДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка091_8")]
		public decimal Строка091_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.НеДИмущУчр.КонПер.Итого;
			}
		}

		/* 093 - в том числе по правам пользования нематериальными активами, активам в форме, приобретенным учреждением в рамках операций с целевыми средствами */
		[InCameralCheckName("Строка093_3")]
		public decimal Строка093_3
		{
			get
			{
				// Row 093 reads ВложНеФинАкт.ИнДИмущУчр, the sub-node name also used by rows 042,
				// 052 and 062.
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ИнДИмущУчр.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка093_4")]
		public decimal Строка093_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ИнДИмущУчр.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка093_5")]
		public decimal Строка093_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ИнДИмущУчр.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка093_6")]
		public decimal Строка093_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ИнДИмущУчр.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка093_7")]
		public decimal Строка093_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ИнДИмущУчр.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка093_8")]
		public decimal Строка093_8
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ИнДИмущУчр.КонПер.Итого;
			}
		}

		/* 094 - в том числе по нефинансовым активам, полученным учреждением в рамках концессионных соглашений и прочих подобных договоров */
		[InCameralCheckName("Строка094_3")]
		public decimal Строка094_3
		{
			get
			{
				// Row 094 reads ВложНеФинАкт.ПрЛизинг, with columns 3 to 8 mapped as in every
				// other row.
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ПрЛизинг.НачГод.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка094_4")]
		public decimal Строка094_4
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ПрЛизинг.НачГод.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка094_5")]
		public decimal Строка094_5
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ПрЛизинг.НачГод.Итого;
			}
		}

		[InCameralCheckName("Строка094_6")]
		public decimal Строка094_6
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ПрЛизинг.КонПер.ДеятБдж;
			}
		}

		[InCameralCheckName("Строка094_7")]
		public decimal Строка094_7
		{
			get
			{
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ПрЛизинг.КонПер.СрВремРасп;
			}
		}

		[InCameralCheckName("Строка094_8")]
		public decimal Строка094_8
		{
			get
			{
				// Строка094_8 is the last value exposed by this class. For example, if the
				// document's ВложНеФинАкт.ПрЛизинг.КонПер.Итого holds 1250.00, this getter returns
				// 1250.00 unchanged, with no check against columns 6 and 7.
				return _BalBdz.Актив.НефинАктив.ВложНеФинАкт.ПрЛизинг.КонПер.Итого;
			}
		}
		#endregion

		#endregion
	}
}
