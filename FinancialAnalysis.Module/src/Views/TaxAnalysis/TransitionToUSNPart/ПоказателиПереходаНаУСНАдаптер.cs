namespace FinancialAnalysis.Module.Views.TaxAnalysis.TransitionToUSNPart
{
	using System.ComponentModel;
	using FinancialAnalysis.LogicLayer.USN;
	using LANBEREL.Utility.MVVM;

	/// <summary>
	/// Класс-адаптер для отображения информации о показателях по критериям оценки перехода на УСН.
	/// </summary>
	public class ПоказателиПереходаНаУСНАдаптер : BaseViewModel
	{
		#region Поля

		/// <summary>
		/// Показатели перехода на УСН.
		/// </summary>
		private ИПоказателиПереходаНаУСН _item;

		#endregion

		#region Конструкторы


		/// <summary>
		/// Для отображения информации о показателях по критериям оценки перехода на УСН.
		/// </summary>
		/// <param name="item">Показатели перехода на УСН.</param>
		public ПоказателиПереходаНаУСНАдаптер(ИПоказателиПереходаНаУСН item)
		{
			// The adapter keeps no copy of the values: every property reads and writes straight
			// through to this object, so edits made here are visible to anyone else holding the
			// same item.
			_item = item;
		}



		#endregion

		#region свойства

		#region bindable свойства

		/// <summary>
		/// Показатели перехода на УСН.
		/// </summary>
		[Bindable(false)]
		public ИПоказателиПереходаНаУСН Item
		{
			// Read-only and hidden from binding, so a view cannot replace the underlying item;
			// only the constructor sets it.
			get { return _item; }
		}

		/// <summary>
		/// Доход организаии за 9 мес. текущего года, не превышающий 45 000 000 руб.
		/// </summary>
		public double? Доход9Мес
		{
			get
			{
				// A null item is not checked for here, so every getter and setter would fail on
				// it.
				return _item.Доход9Мес;
			}
			set
			{
				// The value goes into the item before the notification, so a handler reading the
				// property during the event already sees the new value.
				_item.Доход9Мес = value;
				// A notification is raised on every assignment, even when the value is unchanged.
				this.RaisePropertyChanged(() => this.Доход9Мес);
			}
		}

		/// <summary>
		/// Средняя численность сотрудников организации за 9 мес. текущего года, не превышающий 100.
		/// </summary>
		public int СредЧислРаботников
		{
			get
			{
				// Unlike most criteria this one is a plain int, so an empty field in the view
				// cannot be represented and the item always holds a number.
				return _item.СредЧислРаботников;
			}
			set
			{
				_item.СредЧислРаботников = value;
				this.RaisePropertyChanged(() => this.СредЧислРаботников);
			}
		}

		/// <summary>
		/// Остаточная стоимость ОС, не превышающая 100 000 000 руб.
		/// </summary>
		public double? ОстаточнаяСтоимость
		{
			get
			{
				return _item.ОстаточнаяСтоимость;
			}
			set
			{
				_item.ОстаточнаяСтоимость = value;
				this.RaisePropertyChanged(() => this.ОстаточнаяСтоимость);
			}
		}

		/// <summary>
		/// Отсутствие филиалов и представительств.
		/// </summary>
		public bool? ФилиалыПредствительства
		{
			get
			{
				// Nullable flags let the view show a third, unanswered state next to yes and no.
				return _item.ФилиалыПредствительства;
			}
			set
			{
				_item.ФилиалыПредствительства = value;
				this.RaisePropertyChanged(() => this.ФилиалыПредствительства);
			}
		}

		/// <summary>
		/// Отсутствие банковской деятельности.
		/// </summary>
		public bool? БанковскаяДеятельность
		{
			get
			{
				return _item.БанковскаяДеятельность;
			}
			set
			{
				_item.БанковскаяДеятельность = value;
				this.RaisePropertyChanged(() => this.БанковскаяДеятельность);
			}
		}

		/// <summary>
		/// Отсутствие пенсионного фонда.
		/// </summary>
		public bool? ПенсионныйФонд
		{
			get
			{
				return _item.ПенсионныйФонд;
			}
			set
			{
				_item.ПенсионныйФонд = value;
				this.RaisePropertyChanged(() => this.ПенсионныйФонд);
			}
		}
		/// <summary>
		/// Отсутствие страховой компании.
		/// </summary>
		public bool СтраховаяКомпания
		{
			get
			{
				// This flag is a plain bool, so it has no unanswered state and starts as whatever
				// the item holds.
				return _item.СтраховаяКомпания;
			}
			set
			{
				_item.СтраховаяКомпания = value;
				this.RaisePropertyChanged(() => this.СтраховаяКомпания);
			}
		}

		/// <summary>
		/// Отсутствие участия в рынке ценных бумаг.
		/// </summary>
		public bool? УчастникРынкаЦенныхБумаг
		{
			get
			{
				return _item.УчастникРынкаЦенныхБумаг;
			}
			set
			{
				_item.УчастникРынкаЦенныхБумаг = value;
				this.RaisePropertyChanged(() => this.УчастникРынкаЦенныхБумаг);
			}
		}

		/// <summary>
		/// Отсутствие деятельности по производству подакцизных товаров или добыче (вылову) и (или) реализации полезных ископаемых.
		/// </summary>
		public bool ТоварыИлиДобычаИскопаемых
		{
			get
			{
				// Another non-nullable flag; keep the bound control two-state to match.
				return _item.ТоварыИлиДобычаИскопаемых;
			}
			set
			{
				_item.ТоварыИлиДобычаИскопаемых = value;
				this.RaisePropertyChanged(() => this.ТоварыИлиДобычаИскопаемых);
			}
		}

		/// <summary>
		/// Отсутствие деятельности по организации и проведению азартных игр.
		/// </summary>
		public bool? ПроведениеАзартныхИгр
		{
			get
			{
				return _item.ПроведениеАзартныхИгр;
			}
			set
			{
				_item.ПроведениеАзартныхИгр = value;
				this.RaisePropertyChanged(() => this.ПроведениеАзартныхИгр);
			}
		}

		/// <summary>
		/// Отсутствие договоров о разделе продукции.
		/// </summary>
		public bool? УчастникРазделаПродукции
		{
			get
			{
				return _item.УчастникРазделаПродукции;
			}
			set
			{
				_item.УчастникРазделаПродукции = value;
				this.RaisePropertyChanged(() => this.УчастникРазделаПродукции);
			}
		}

		/// <summary>
		/// Отсутствие у частных нотариусов, частных детективов и частных охранников, адвокатов, учредивших адвокатский кабинет.
		/// </summary>
		public bool ЧастныеНотариусыАдвокаты
		{
			get
			{
				return _item.ЧастныеНотариусыАдвокаты;
			}
			set
			{
				_item.ЧастныеНотариусыАдвокаты = value;
				this.RaisePropertyChanged(() => this.ЧастныеНотариусыАдвокаты);
			}
		}

		/// <summary>
		/// Отсутствие перехода на специальные режимы налогообложения (единый сельскохозяйственный налог).
		/// </summary>
		public bool ПрименениеЕСХН
		{
			get
			{
				return _item.ПрименениеЕСХН;
			}
			set
			{
				_item.ПрименениеЕСХН = value;
				this.RaisePropertyChanged(() => this.ПрименениеЕСХН);
			}
		}

		/// <summary>
		/// Доля участия других организаций в уставном (складочном) капитале составляет не более 25 процентов.
		/// </summary>
		public bool? ДоляУчастияДругихОрганизаций25
		{
			get
			{
				// Nullable, so an undecided answer stays distinct from a failed criterion.
				return _item.ДоляУчастияДругихОрганизаций25;
			}
			set
			{
				_item.ДоляУчастияДругихОрганизаций25 = value;
				this.RaisePropertyChanged(() => this.ДоляУчастияДругихОрганизаций25);
			}
		}

		/// <summary>
		/// Отсутствие казенных и бюджетных учреждений.
		/// </summary>
		public bool? КазенноеБюджетноеУчреждение
		{
			get
			{
				return _item.КазенноеБюджетноеУчреждение;
			}
			set
			{
				_item.КазенноеБюджетноеУчреждение = value;
				this.RaisePropertyChanged(() => this.КазенноеБюджетноеУчреждение);
			}
		}

		/// <summary>
		/// Отсутствие иностранных организаций.
		/// </summary>
		public bool? ИностраннаяОрганизация
		{
			get
			{
				return _item.ИностраннаяОрганизация;
			}
			set
			{
				_item.ИностраннаяОрганизация = value;
				this.RaisePropertyChanged(() => this.ИностраннаяОрганизация);
			}
		}

		
		#endregion

		#endregion
	}
}
