/*
 * Builds random sample data for a designer preview of the tax risk report. The constructor runs
 * Init, which makes a random company name, takes the current year and wraps a generated
 * РезультатАнализаНалоговыхРисковСгенерированный in a TaxRiskAnalysisReportAdapter. That result
 * sets each of its eight risk properties to a new РискПроверкиСгенерированный or null. Each risk
 * draws a random РискПроверки value and a matching list of GUID strings. Every class uses its own
 * static Random behind its own lock.
 */
namespace FinancialAnalysis.Module.Views.DesignTime
{
	using System;
	using System.Linq;
using FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis;
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;

	public class DesignTaxRiskAnalysisReportViewModel : BaseViewModel
	{
		#region Конструкторы

		public DesignTaxRiskAnalysisReportViewModel()
		{
			Init();
		}


		#endregion 


		#region свойства
		public String CompanyName { get; private set; }

		public Int32 Year { get; private set; }

		/// <summary>
		/// The object the preview binds to; it is assigned once, by Init.
		/// </summary>
		public TaxRiskAnalysisReportAdapter Adapter { get; private set; }

		public class РезультатАнализаНалоговыхРисковСгенерированный : ИРезультатАнализаНалоговыхРисков
		{
			#region свойства

			#region ИРискПроверкаНалоговойПоРезультатамФНС

			public ICompany Компания { get; private set; }

			public int Год { get; private set; }

			public ИРискПроверки ПоНалоговойНагрузке { get; private set; }

			public ИРискПроверки ПоУбыточнойДеятельности { get; private set; }

			public ИРискПроверки ПоДолеВычетовНДС { get; private set; }

			public ИРискПроверки ПоРасходамДоходамОтРеализации { get; private set; }

			public ИРискПроверки ПоСреднемесячнойЗП { get; private set; }

			public ИРискПроверки ПоПравуНаСпецрежимы { get; private set; }

			public ИРискПроверки ПоРасходамДоходамИП { get; private set; }

			public ИРискПроверки ПоУровнюРентабильности { get; private set; }


			#endregion 

			#endregion 
			


		public РезультатАнализаНалоговыхРисковСгенерированный()
		{
			Компания = null;
			// GetRandom(1, 31) yields 1..30, so Год ranges over 2001..2030.
			Год = 2015 + GetRandom(1, 31) - 15;
			// Each of the eight risks is independently present or null with about even odds, since
			// GetRandom(0, 2) is 0 or 1.
			ПоНалоговойНагрузке = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			ПоУбыточнойДеятельности = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			ПоДолеВычетовНДС = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			ПоРасходамДоходамОтРеализации = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			ПоСреднемесячнойЗП = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			ПоПравуНаСпецрежимы = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			ПоРасходамДоходамИП = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
			ПоУровнюРентабильности = GetRandom(0, 2) == 1 ? new РискПроверкиСгенерированный() : null;
		}

		#region Utils

		/// <summary>
		/// A single static Random per class is used under a lock because Random is not thread-safe.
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
				// Any defined РискПроверки value can be chosen with equal weight.
				РискПроверки = (РискПроверки)values.GetValue(GetRandom(0, values.Length));
				// count is 0..4 because the upper bound is exclusive.
				var count = GetRandom(0, 5);
				switch (РискПроверки)
				{
					case РискПроверки.Неизвестно:
						// Raising a count of 0 to 1 guarantees that Неизвестно has 1..4
						// description lines. ЕстьРиск can end up with none.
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
					// For НетРиска no list is built, so Описание stays null.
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
			// Takes the first 4..11 characters of a dash-free GUID as the random company name.
			CompanyName = String.Format("ООО «{0}»", Guid.NewGuid().ToString().Replace("-", String.Empty).Substring(0, GetRandom(4, 12)));
			Year = DateTime.Now.Year;
			// The generated result is built fresh on every call, so each view model instance shows
			// different risks.
			Adapter = new TaxRiskAnalysisReportAdapter(new РезультатАнализаНалоговыхРисковСгенерированный());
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
