/*
 * Shows the final result of the tax analysis step. On construction it asks a result-step context
 * to build the report, exposes the report's error state, and copies each tax and contribution
 * total into its own change-notifying properties for binding. The context comes from an
 * IContextProvider, and Build is called once in the constructor, so the figures stay fixed for the
 * life of the instance. When the report has errors, every figure property stays null and only
 * HasErrors and Errors carry content. Because of the navigation hooks, Prism creates a fresh
 * instance on each navigation and drops it when the region deactivates it.
 */
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using FinancialAnalysis.Module.Enums;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Implements the same result interfaces whose values Map copies in, so each interface property
	/// here is backed by a field and a notifying setter.
	/// </summary>
	public class ResultTaxAnalysisStepViewModel : BaseViewModel, ИРезультатНалоговогоАнализа, ИРезультатАнализаФНС, ИРезультатАнализаПФР, ИРезультатАнализаФСС, INavigationAware, IRegionMemberLifetime
	{
		#region Поля

		private Boolean _isBusy;

		private ICompany _company;

		private Int32 _year;

		private PeriodType _preiodType;

		/// <summary>
		/// Tax totals are whole numbers (Int32?), while the contribution totals and Всего are
		/// Double?. A null value means Map never assigned it, which is the state left when the
		/// report has errors.
		/// </summary>
		private Int32? _налоги;

		private Double? _страховыеВзносы;

		private Double? _всего;

		// ФНС

		/// <summary>
		///  Налог на прибыль организаций
		/// </summary>
		private Int32? _налогНаПрибыльОрганизаций;

		/// <summary>
		///  Налог на добавленную стоимость
		/// </summary>
		private Int32? _нДС;

		/// <summary>
		///  Транспортный налог.
		/// </summary>
		private Int32? _транспортныйНалог;

		/// <summary>
		///  Торговый сбор
		/// </summary>
		private Int32? _торговыйСбор;

		// ПФР

		/// <summary>
		///  Взносы на ОПС и ОМС
		/// </summary>
		private Double? _взносыНаОПСиОМС;

		// ФСС

		/// <summary>
		///  Взносы ФСС
		/// </summary>
		private Double? _взносыФСС;

		/// <summary>
		/// Специальные налоги.
		/// </summary>
		private Int32? _специальныеНалоги;

		/// <summary>
		/// Региональные налоги.
		/// </summary>
		private Int32? _региональныеНалоги;

		/// <summary>
		/// Местные налоги. 
		/// </summary>
		private Int32? _местныеНалоги;

		/// <summary>
		/// Налог на доходы физических лиц
		/// </summary>
		private Int32? _нДФЛ;

		/// <summary>
		/// Единый налог на вмененный доход
		/// </summary>
		private Int32? _еНВД;

		/// <summary>
		/// Налог на добычу полезных ископаемых
		/// </summary>
		private Int32? _нДПИ;

		/// <summary>
		/// Упрощенная система налогообложения,  
		/// </summary>
		private Int32? _уСН;

		/// <summary>
		///  Единый сельскохозяйственный налог
		/// </summary>
		private Int32? _еСХН;

		/// <summary>
		///  Налог на игорный бизнес
		/// </summary>
		private Int32? _налогНаИгорныйБизнес;

		/// <summary>
		///  Налог на имущество  
		/// </summary>
		private Int32? _налогНаИмущество;

		/// <summary>
		///  Земельный налог
		/// </summary>
		private Int32? _земельныйНалог;

		/// <summary>
		/// Supplies the report through Build and receives exceptions from Map through OnException.
		/// </summary>
		private IResultStepContext _context;

		/// <summary>
		/// Set once by Initialize. HasErrors and Errors read it, and Map reads its Table.
		/// </summary>
		private ITaxAnalysisCompanyReport _result;
		#endregion

		#region  Конструктор
		/// <summary>
		/// All loading happens here, synchronously, so the figures are in place by the time the
		/// constructor returns.
		/// </summary>
		public ResultTaxAnalysisStepViewModel(IContextProvider provider)
		{
			// Must run before Initialize, which calls Build on this context.
			_context = provider.GetContext<IResultStepContext>();

			Initialize();
		}

		#endregion

		#region Свойства

		public Boolean IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		/// <summary>
		/// Computed from _result with no backing field, so bindings learn of a change only when
		/// Initialize raises its notification. A null result counts as having no errors.
		/// </summary>
		public Boolean HasErrors
		{
			get
			{
				if (_result.IsNotNull()) return _result.HasErrors;

				return false;
			}
		}

		/// <summary>
		/// Also computed from _result, through the With extension, so Initialize announces it
		/// explicitly.
		/// </summary>
		public IEnumerable<String> Errors
		{
			get { return _result.With(e => e.Errors); }
		}

		public Int32? Налоги
		{
			get { return _налоги; }
			private set
			{
				_налоги = value;
				RaisePropertyChanged(() => Налоги);
			}
		}

		public Int32? СпециальныеНалоги
		{
			get { return _специальныеНалоги; }
			private set
			{
				_специальныеНалоги = value;
				RaisePropertyChanged(() => СпециальныеНалоги);
			}
		}

		public Int32? РегиональныеНалоги
		{
			get { return _региональныеНалоги; }
			private set
			{
				_региональныеНалоги = value;
				RaisePropertyChanged(() => РегиональныеНалоги);
			}
		}

		public Int32? МестныеНалоги
		{
			get { return _местныеНалоги; }
			private set
			{
				_местныеНалоги = value;
				RaisePropertyChanged(() => МестныеНалоги);
			}
		}

		public Double? СтраховыеВзносы
		{
			get { return _страховыеВзносы; }
			private set
			{
				_страховыеВзносы = value;
				RaisePropertyChanged(() => СтраховыеВзносы);
			}
		}

		/// <summary>
		/// Copied from the report as given; nothing in this class sums the other properties into
		/// it.
		/// </summary>
		public Double? Всего
		{
			get { return _всего; }
			private set
			{
				_всего = value;
				RaisePropertyChanged(() => Всего);
			}
		}

		// ФНС

		public Int32? НалогНаПрибыльОрганизаций
		{
			get { return _налогНаПрибыльОрганизаций; }

			private set
			{
				_налогНаПрибыльОрганизаций = value;
				RaisePropertyChanged(() => НалогНаПрибыльОрганизаций);
			}
		}

		public Int32? НДС
		{
			get { return _нДС; }

			private set
			{
				_нДС = value;
				RaisePropertyChanged(() => НДС);
			}
		}

		public Int32? ТранспортныйНалог
		{
			get { return _транспортныйНалог; }

			private set
			{
				_транспортныйНалог = value;
				RaisePropertyChanged(() => ТранспортныйНалог);
			}
		}

		public Int32? ТорговыйСбор
		{
			get { return _торговыйСбор; }

			private set
			{
				_торговыйСбор = value;
				RaisePropertyChanged(() => ТорговыйСбор);
			}
		}

		public Int32? НДФЛ
		{
			get { return _нДФЛ; }

			private set
			{
				_нДФЛ = value;
				RaisePropertyChanged(() => НДФЛ);
			}
		}

		public Int32? ЕНВД
		{
			get { return _еНВД; }

			private set
			{
				_еНВД = value;
				RaisePropertyChanged(() => ЕНВД);
			}
		}

		public Int32? НДПИ
		{
			get { return _нДПИ; }

			private set
			{
				_нДПИ = value;
				RaisePropertyChanged(() => НДПИ);
			}
		}

		public Int32? УСН
		{
			get { return _уСН; }

			private set
			{
				_уСН = value;
				RaisePropertyChanged(() => УСН);
			}
		}

		public Int32? ЕСХН
		{
			get { return _еСХН; }

			private set
			{
				_еСХН = value;
				RaisePropertyChanged(() => ЕСХН);
			}
		}

		public Int32? НалогНаИгорныйБизнес
		{
			get { return _налогНаИгорныйБизнес; }

			private set
			{
				_налогНаИгорныйБизнес = value;
				RaisePropertyChanged(() => НалогНаИгорныйБизнес);
			}
		}

		public Int32? НалогНаИмущество
		{
			get { return _налогНаИмущество; }

			private set
			{
				_налогНаИмущество = value;
				RaisePropertyChanged(() => НалогНаИмущество);
			}
		}

		public Int32? ЗемельныйНалог
		{
			get { return _земельныйНалог; }

			private set
			{
				_земельныйНалог = value;
				RaisePropertyChanged(() => ЗемельныйНалог);
			}
		}

		// ПФР

		public Double? ВзносыНаОПСиОМС
		{
			get { return _взносыНаОПСиОМС; }

			private set
			{
				_взносыНаОПСиОМС = value;
				RaisePropertyChanged(() => ВзносыНаОПСиОМС);
			}
		}

		// ФСС

		public Double? ВзносыФСС
		{
			get { return _взносыФСС; }

			private set
			{
				_взносыФСС = value;
				RaisePropertyChanged(() => ВзносыФСС);
			}
		}

		#endregion

		#region  Методы

		/// <summary>
		/// Returning false makes the Prism region create a new view model for each navigation
		/// instead of reusing this one.
		/// </summary>
		public Boolean IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		/// <summary>
		/// Empty because all state comes from the constructor and none from navigation parameters.
		/// </summary>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// False lets the region remove and release this view once it is deactivated.
		/// </summary>
		public Boolean KeepAlive
		{
			get { return false; }
		}

		#endregion

		#region  Приватные методы

		private void Initialize()
		{
			// Build runs exactly once per instance, and no other path reloads the report.
			_result = _context.Build();

			// HasErrors and Errors have no setters, so their change has to be announced here,
			// after _result is assigned.
			RaisePropertyChanged(() => HasErrors);
			RaisePropertyChanged(() => Errors);

			// Figures are mapped only for an error-free report; otherwise every figure property
			// keeps its null default.
			if (!HasErrors)
				Map(_result.Table);
		}

		/// <summary>
		/// Each assignment goes through a setter that raises PropertyChanged, so one call fires one
		/// notification per figure, 20 in all.
		/// </summary>
		private void Map(ИРезультатНалоговогоАнализа result)
		{
			// An exception from any getter on the report is passed to the context instead of
			// escaping the constructor. Properties assigned before the failure keep their values,
			// and the rest stay null.
			try
			{
				Налоги = result.Налоги;
				СпециальныеНалоги = result.СпециальныеНалоги;
				РегиональныеНалоги = result.РегиональныеНалоги;
				МестныеНалоги = result.МестныеНалоги;
				СтраховыеВзносы = result.СтраховыеВзносы;
				Всего = result.Всего;

				// ФНС
				НалогНаПрибыльОрганизаций = result.НалогНаПрибыльОрганизаций;
				НДС = result.НДС;
				ТранспортныйНалог = result.ТранспортныйНалог;
				ТорговыйСбор = result.ТорговыйСбор;
				НДФЛ = result.НДФЛ;
				ЕНВД = result.ЕНВД;
				НДПИ = result.НДПИ;
				УСН = result.УСН;
				ЕСХН = result.ЕСХН;
				НалогНаИгорныйБизнес = result.НалогНаИгорныйБизнес;
				НалогНаИмущество = result.НалогНаИмущество;
				ЗемельныйНалог = result.ЗемельныйНалог;

				// ПФР
				ВзносыНаОПСиОМС = result.ВзносыНаОПСиОМС;

				// ФСС
				ВзносыФСС = result.ВзносыФСС;
			}
			catch (Exception ex) { _context.OnException(ex); }
		}

		#endregion
	}
}
