/*
 * Builds random sample data for a designer preview of the PRIBEVIO/PFR risk report. The
 * constructor runs Init, which makes a random company name, takes the current year and wraps a
 * newly generated РезультатАнализаРисковСгенерированный in a ResultPribevioPrfAdapter. That result
 * sets each of its assigned risk properties to a new РискПроверкиСгенерированный or null. Each
 * risk picks a random РискПроверки value and a matching list of GUID strings. Each of the three
 * classes has its own static Random and lock, so nothing is shared between them.
 */
namespace FinancialAnalysis.Module.Views.DesignTime
{
	using System;
	using System.Linq;
using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;

	/// <summary>
	/// Design-time data only: every instance builds a new random PRIBEVIO and PFR risk report for the
	/// preview.
	/// </summary>
	public class DesignPribevioPfrRiskAnalysisReportViewModel : BaseViewModel
	{
		#region Конструкторы

		public DesignPribevioPfrRiskAnalysisReportViewModel()
		{
			Init();
		}


		#endregion 


		#region свойства
		public String CompanyName { get; private set; }

		public Int32 Year { get; private set; }

		/// <summary>
		/// The object the preview binds to for the report body; it is set only by Init.
		/// </summary>
		public ResultPribevioPrfAdapter Adapter { get; private set; }

		public class РезультатАнализаРисковСгенерированный : ИРезультатАнализаРисковПроверкиПФРиФСС
		{
			public ICompany Компания { get; private set; }
			public int Год { get; private set; }
			public ИРискПроверки ПоПериодичностиПроверок { get; private set; }
			public ИРискПроверки ПоНеоднокртномуВнесениюИзменений { get; private set; }
			public ИРискПроверки ПоНесвоевременномуПредставлениюСведений { get; private set; }
			public ИРискПроверки ПоПрименениюПонижающихТарифов { get; private set; }
			public ИРискПроверки ПоНаличиюЗадолжностиСтраховыхВзносов { get; private set; }
			public ИРискПроверки ПоПолнотеПредставленияОтчетов { get; private set; }
			public ИРискПроверки ПоРасходамНаСтрахование { get; private set; }
			public ИРискПроверки ПоНачислениюВыплатРаботникам { get; private set; }
			public ИРискПроверки ПоНаличиюОшибокКамеральныхПроверок { get; private set; }
			public ИРискПроверки ПоНесоответствиюВОтчетахНачисленийПРФиФСС { get; private set; }
			public ИРискПроверки ПоУменьшениеСуммыНачисленныхВзносов { get; private set; }

			public РезультатАнализаРисковСгенерированный()
			{
				Компания = null;
				// Random.Next excludes its upper bound, so GetRandom(1, 31) gives 1..30 and Год
				// falls in 2001..2030 (2015+1-15 = 2001, 2015+30-15 = 2030).
				Год = 2015 + GetRandom(1, 31) - 15;
				// GetRandom(0, 2) returns only 0 or 1, so each risk below is present or null with
				// about even odds, and the preview shows both filled and empty rows.
				ПоПериодичностиПроверок = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоНеоднокртномуВнесениюИзменений = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоПрименениюПонижающихТарифов = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоНаличиюЗадолжностиСтраховыхВзносов = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоПолнотеПредставленияОтчетов = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоРасходамНаСтрахование = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоНачислениюВыплатРаботникам = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоНесоответствиюВОтчетахНачисленийПРФиФСС = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
				ПоУменьшениеСуммыНачисленныхВзносов = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			}

			#region Utils

			/// <summary>
			/// One static Random per class is used only under _syncLock, because System.Random
			/// instance methods are not thread-safe and concurrent designer instances could corrupt
			/// its state.
			/// </summary>
			private static readonly Random _random = new Random();
			private static readonly object _syncLock = new object();
			public int GetRandom(int min, int max)
			{
				lock (_syncLock)
				{
					return _random.Next(min, max);
				}
			}

			#endregion
		}

		public class РискПроверкиСгенерированный : ИРискПроверки
		{
			public РискПроверки РискПроверки { get; private set; }

			public System.Collections.Generic.IEnumerable<String> Описание { get; private set; }

			public РискПроверкиСгенерированный()
			{
				var values = Enum.GetValues(typeof(РискПроверки));
				// Indexes the array from Enum.GetValues with a number in 0..Length-1, so every
				// defined РискПроверки value is equally likely.
				РискПроверки = (РискПроверки)values.GetValue(GetRandom(0, values.Length));
				// count is 0..4 because the upper bound is exclusive.
				var count = GetRandom(0, 5);
				switch (РискПроверки)
				{
					case РискПроверки.Неизвестно:
						// Неизвестно always gets at least one line: a count of 0 becomes 1, so it
						// carries 1..4 GUID strings, while ЕстьРиск may get an empty list.
						if (count < 1)
						{
							count++;
						}
						Описание = new System.Collections.Generic.List<String>(Enumerable.Range(0, count)
							.Select(x => Guid.NewGuid().ToString()));
						break;
					case РискПроверки.ЕстьРиск:
						Описание = new System.Collections.Generic.List<String>(Enumerable.Range(0, count)
							.Select(x => Guid.NewGuid().ToString()));
						break;
					// For НетРиска, Описание is left null rather than set to an empty list.
					case РискПроверки.НетРиска:
						break;
				}
			}

			#region Utils

			private static readonly Random _random = new Random();
			private static readonly object _syncLock = new object();
			public int GetRandom(int min, int max)
			{
				lock (_syncLock)
				{
					return _random.Next(min, max);
				}
			}

			#endregion
		}

		#endregion

		#region методы

		private void Init()
		{
			// Removing the dashes leaves 32 hex digits, and GetRandom(4, 12) keeps the first 4..11
			// of them. A draw of 6 puts, for example, "3f9a1c" into the format string.
			CompanyName = String.Format("ООО «{0}»", Guid.NewGuid().ToString().Replace("-", String.Empty).Substring(0, GetRandom(4, 12)));
			// Year is the current calendar year and does not depend on the random Год inside the
			// generated result.
			Year = DateTime.Now.Year;
			Adapter = new ResultPribevioPrfAdapter(new РезультатАнализаРисковСгенерированный());
		}

		#endregion

		#region Utils

		private static readonly Random _random = new Random();
		private static readonly object _syncLock = new object();
		public int GetRandom(int min, int max)
		{
			lock (_syncLock)
			{
				return _random.Next(min, max);
			}
		}

		#endregion
	}
}
