/*
 * Exposes a balance sheet document as a tree of read-only wrappers, from Баланс through Актив and
 * Пассив to their sections, ending in ОтчетСтрока rows whose three integer columns are parsed from
 * string sums. Each wrapper holds only the element it was built from and builds a fresh child
 * wrapper on every property read, so nothing is cached and later changes to the underlying
 * elements show through. Section totals such as Строка1100 or Строка1600 take the sums recorded on
 * the section element itself rather than adding up child rows, so they report whatever the
 * document states.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
	/// <summary>
	/// One report row carrying the reporting-period, previous-year and year-before sums, converted
	/// to int on every read.
	/// </summary>
	public class ОтчетСтрока
	{
		private ОПП_ВПТип _строка;
		public ОтчетСтрока(ОПП_ВПТип строка)
		{
			_строка = строка;
		}
		[InCameralCheckName("Графа4")]
		public int Графа4 // Сумма за отчетный период
		{
			get 
			{
				int i = 0;
			    // int.TryParse writes 0 to i whenever parsing fails, so a null, empty, non-numeric
			    // or out-of-range string reads as 0; for example "12345" gives 12345, "-150" gives
			    // -150, and "3000000000" exceeds int.MaxValue and gives 0.
			    int.TryParse(_строка.СумОтч, out i);
				return i;
			}
		}
		[InCameralCheckName("Графа5")]
		public int Графа5 // Сумма за предыдущий год
		{
			get 
			{
				int i = 0;
				// Parsed the same way as Графа4, so a missing previous-year sum reads as 0 and
				// cannot be told apart from a reported zero.
				int.TryParse(_строка.СумПрдщ, out i);
				return i;
			}
		}
		[InCameralCheckName("Графа6")]
		public int Графа6 // Сумма за год, предшествующий предыдущему
		{
			get
			{
				int i = 0;
				int.TryParse(_строка.СумПрдшв, out i);
				return i;
			}
		}
	}
	/// <summary>
	/// Root of the wrapper tree; Актив and Пассив are built from the held balance element on
	/// demand.
	/// </summary>
	public class Баланс
	{
		ФайлДокументБаланс _баланс;
		public Баланс(ФайлДокументБаланс баланс)
		{
			_баланс = баланс;
		}
		[InCameralCheckName("Актив")]
		public Актив Актив
		{
			// Each read wraps the current Актив element anew, so two reads return distinct
			// objects.
			get { return _баланс.Актив.With(e => new Актив(e)); }
		}
		[InCameralCheckName("Пассив")]
		public Пассив Пассив
		{
			get { return _баланс.Пассив.With(e => new Пассив(e)); }
		}
	}
	public class Актив
	{
		ФайлДокументБалансАктив _act;
		public Актив(ФайлДокументБалансАктив act)
		{
			_act = act;
		}
		[InCameralCheckName("ВнеоборотныеАктивы")]
		public ВнеоборотныеАктивы ВнеоборотныеАктивы
		{
			get { return _act.ВнеОбА.With(e => new ВнеоборотныеАктивы(e)); }
		}
		[InCameralCheckName("ОборотныеАктивы")]
		public ОборотныеАктивы ОборотныеАктивы
		{
			get { return _act.ОбА.With(e => new ОборотныеАктивы(e)); }
		}
		[InCameralCheckName("Строка1600")]
		public ОтчетСтрока Строка1600 // БАЛАНС (актив)
		{
			get
			{
				// Copies the asset element's three sums into a new ОПП_ВПТип so the total can
				// reuse ОтчетСтрока parsing; the row object is always created, and absent sums
				// read as 0.
				return new ОтчетСтрока(new ОПП_ВПТип
				{
					СумОтч = _act.СумОтч,
					СумПрдщ = _act.СумПрдщ,
					СумПрдшв = _act.СумПрдшв
				});
			}
		}
	}
	public class ВнеоборотныеАктивы
	{
		ФайлДокументБалансАктивВнеОбА _внеОба;
		private ОПП_ВПТип _итог;
		public ВнеоборотныеАктивы(ФайлДокументБалансАктивВнеОбА внеОба)
		{
			_внеОба = внеОба;
		}
		[InCameralCheckName("Строка1100")]
		public ОтчетСтрока Строка1100 // Внеоборотные активы (стр.1110 + стр.1120 + стр.1130 + стр.1140 + стр.1150 + стр.1160 + стр.1170 + стр.1180 + стр.1190)
		{
			// Stated section total, not a sum of the rows below; of rows 1110 to 1190 only 1110,
			// 1120 and 1150 are exposed in this class.
			get { return new ОтчетСтрока(new ОПП_ВПТип{СумОтч = _внеОба.СумОтч, СумПрдщ = _внеОба.СумПрдщ, СумПрдшв = _внеОба.СумПрдшв}); }
		}
		[InCameralCheckName("Строка1110")]
		public ОтчетСтрока Строка1110 // Нематериальные активы
		{
			// As with the With calls in ОборотныеАктивы, a null НематАкт sub-element yields null.
			get { return _внеОба.НематАкт.With(e => new ОтчетСтрока(new ОПП_ВПТип { СумОтч = e.СумОтч, СумПрдщ = e.СумПрдщ, СумПрдшв = e.СумПрдшв })); }
		}
		[InCameralCheckName("Строка1120")]
		public ОтчетСтрока Строка1120 // Результаты исследований и разработок
		{
			get { return _внеОба.РезИсслед.With(e => new ОтчетСтрока(new ОПП_ВПТип { СумОтч = e.СумОтч, СумПрдщ = e.СумПрдщ, СумПрдшв = e.СумПрдшв })); }
		}
		[InCameralCheckName("Строка1150")]
		public ОтчетСтрока Строка1150 // Основные средства
		{
			get { return _внеОба.ОснСр.With(e => new ОтчетСтрока(new ОПП_ВПТип { СумОтч = e.СумОтч, СумПрдщ = e.СумПрдщ, СумПрдшв = e.СумПрдшв })); }
		}
	}
	public class ОборотныеАктивы
	{
		ФайлДокументБалансАктивОбА _оба;
		public ОборотныеАктивы(ФайлДокументБалансАктивОбА оба)
		{
			_оба = оба;
		}
		[InCameralCheckName("Строка1210")]
		public ОтчетСтрока Строка1210 // Запасы
		{
			// Sub-elements are handed to ОтчетСтрока as they are, without the copy into a new
			// ОПП_ВПТип that ВнеоборотныеАктивы makes.
			get { return _оба.Запасы.With(e => new ОтчетСтрока(e)); }
		}
		[InCameralCheckName("Строка1220")]
		public ОтчетСтрока Строка1220 // Налог на добавленную стоимость по приобретенным ценностям
		{
			get { return _оба.НДСПриобрЦен.With(e => new ОтчетСтрока(e)); }
		}		
		[InCameralCheckName("Строка1230")]
		public ОтчетСтрока Строка1230 // Дебиторская задолженность
		{
			get { return _оба.ДебЗад.With(e => new ОтчетСтрока(e)); }
		}
		[InCameralCheckName("Строка1240")]
		public ОтчетСтрока Строка1240 // Финансовые вложения (за исключением денежных эквивалентов)
		{
			get { return _оба.ФинВлож.With(e => new ОтчетСтрока(e)); }
		}
		[InCameralCheckName("Строка1250")]
		public ОтчетСтрока Строка1250 // Денежные средства и денежные эквиваленты
		{
			get { return _оба.ДенежнСр.With(e => new ОтчетСтрока(e)); }
		}
		[InCameralCheckName("Строка1260")]
		public ОтчетСтрока Строка1260 // Прочие оборотные активы
		{
			get { return _оба.ПрочОбА.With(e => new ОтчетСтрока(e)); }
		}
		[InCameralCheckName("Строка1200")]
		public ОтчетСтрока Строка1200 // Оборотные активы (Сумма строк с 1210 по 1260)
		{
			get { return new ОтчетСтрока(new ОПП_ВПТип { СумОтч = _оба.СумОтч, СумПрдщ = _оба.СумПрдщ, СумПрдшв = _оба.СумПрдшв }); }
		}
	}	
	/// <summary>
	/// The capital section sits in Item, which rows 1300 and 1310 test for a КапРез or ЦелевФин
	/// element at run time.
	/// </summary>
	public class Пассив
	{
		ФайлДокументБалансПассив _пассив;
		public Пассив(ФайлДокументБалансПассив пассив)
		{
			_пассив = пассив;
		}
		/// <summary>
		/// These two carry InCameralCheckName, so the check can reach them by name.
		/// </summary>
		[InCameralCheckName("ДолгосрочныеОбязательства")]
		public ДолгосрочныеОбязательства ДолгосрочныеОбязательства
		{
			get { return _пассив.ДолгосрОбяз.With(e => new ДолгосрочныеОбязательства(e)); }
		}
		[InCameralCheckName("КраткосрочныеОбязательства")]
		public КраткосрочныеОбязательства КраткосрочныеОбязательства
		{
			get { return _пассив.КраткосрОбяз.With(e => new КраткосрочныеОбязательства(e)); }
		}
		[InCameralCheckName("Строка1300")]
		public ОтчетСтрока Строка1300 // Капитал и резервы
		{
			get 
			{
				// ITEM stays null when Item is neither of the two tested types, and that null is
				// what reaches With.
				ОПП_ВПТип ITEM = null;
				if (_пассив.Item is ФайлДокументБалансПассивКапРез)
				{
					var КаПи = (ФайлДокументБалансПассивКапРез)_пассив.Item;
					ITEM = new ОПП_ВПТип { СумОтч = КаПи.СумОтч, СумПрдщ = КаПи.СумПрдщ, СумПрдшв = КаПи.СумПрдшв };
				}
				// Both branches read the same three sums; ЦелевФин is tested after КапРез, so it
				// decides the result if both tests pass.
				if (_пассив.Item is ФайлДокументБалансПассивЦелевФин)
				{
					var Цели = (ФайлДокументБалансПассивЦелевФин)_пассив.Item;
					ITEM = new ОПП_ВПТип { СумОтч = Цели.СумОтч, СумПрдщ = Цели.СумПрдщ, СумПрдшв = Цели.СумПрдшв };
				}
				return ITEM.With(e => new ОтчетСтрока(e));
			}
		}
		[InCameralCheckName("Строка1310")]	
		public ОтчетСтрока Строка1310 // Уставный капитал (резервный капитал/паевой фонд)
		{
			get
			{
				ОПП_ВПТип ITEM = null;
				if (_пассив.Item is ФайлДокументБалансПассивКапРез)
				{
					var КаПи = (ФайлДокументБалансПассивКапРез)_пассив.Item;
					// УставКапитал is read directly with no With step, so this branch needs it
					// present on the КапРез element.
					ITEM = new ОПП_ВПТип { СумОтч = КаПи.УставКапитал.СумОтч, СумПрдщ = КаПи.УставКапитал.СумПрдщ, СумПрдшв = КаПи.УставКапитал.СумПрдшв };
				}
				if (_пассив.Item is ФайлДокументБалансПассивЦелевФин)
				{
					var Цели = (ФайлДокументБалансПассивЦелевФин)_пассив.Item;
					// Likewise needs ПайФонд present on the ЦелевФин element.
					ITEM = new ОПП_ВПТип { СумОтч = Цели.ПайФонд.СумОтч, СумПрдщ = Цели.ПайФонд.СумПрдщ, СумПрдшв = Цели.ПайФонд.СумПрдшв };
				}
				return ITEM.With(e => new ОтчетСтрока(e));
			}
		}
		[InCameralCheckName("Строка1700")]
		public ОтчетСтрока Строка1700 // БАЛАНС (пассив)
		{
			get
			{
				// Liabilities total from the Пассив element's own sums, independent of Строка1600
				// on the asset side.
				return new ОтчетСтрока(new ОПП_ВПТип { СумОтч = _пассив.СумОтч, СумПрдщ = _пассив.СумПрдщ, СумПрдшв = _пассив.СумПрдшв });
			}
		}
	}
	public class ДолгосрочныеОбязательства
	{
		ФайлДокументБалансПассивДолгосрОбяз _долгоСроч;
		public ДолгосрочныеОбязательства(ФайлДокументБалансПассивДолгосрОбяз долгоСроч)
		{
			_долгоСроч = долгоСроч;
		}
		[InCameralCheckName("Строка1400")]
		public ОтчетСтрока Строка1400 // Долгосрочные обязательства (сумма строк 1410, 1420 и 1450)
		{
			get
			{
				// Only the section total is exposed; rows 1410, 1420 and 1450 are not wrapped in
				// this class.
				return new ОтчетСтрока(new ОПП_ВПТип { СумОтч = _долгоСроч.СумОтч, СумПрдщ = _долгоСроч.СумПрдщ, СумПрдшв = _долгоСроч.СумПрдшв });
			}
		}
	}
}
