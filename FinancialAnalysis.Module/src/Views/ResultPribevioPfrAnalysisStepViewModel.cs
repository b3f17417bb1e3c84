/*
 * Runs the PFR/Pribevio risk analysis for one company and year and shows its result in a wizard
 * step. The wizard builds a ResultPribevioPfrAnalysisStepContext and passes it to ContextInit.
 * ContextInit hands the context's document sets to PfrPribevioRiskAnalyser and wraps the result in
 * ResultPribevioPrfAdapter. It then posts the company name, year and adapter to the UI dispatcher.
 * The adapter exposes each risk through a РискПроверкиАдапер, which copies the description strings
 * into an ObservableCollection for binding.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using IDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;
using IDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Utility.MVVM;
using System.Windows.Threading;
using LANBEREL.Utility.WPF;
using ИРезультатАнализаРисковПроверкиПФРиФСС = FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis.ИРезультатАнализаРисковПроверкиПФРиФСС;
using FinancialAnalysis.LogicLayer.RiskAnalysis;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// IsBusy is true from the start of ContextInit until the dispatched callback has published the
	/// adapter.
	/// </summary>
	public class ResultPribevioPfrAnalysisStepViewModel : WithCommandsViewModel, IWizardContextProvider<ResultPribevioPfrAnalysisStepContext>, INavigationAware, IRegionMemberLifetime
	{

		private IEventAggregator _eventAggregator;
		private ICompany _company;
		private IRegionManager _regionManager;
		private bool? _result;
		private string _companyName;
		private ResultPribevioPrfAdapter _adapter;
		private int _year;
		private bool _isBusy;

		public ResultPribevioPfrAnalysisStepViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
		{
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
		}

		public string CompanyName
		{
			get
			{
				return _companyName;
			}
			set
			{
				_companyName = value;
				RaisePropertyChanged(() => CompanyName);
			}
		}

		public int Year
		{
			get
			{
				return _year;
			}
			set
			{
				_year = value;
				RaisePropertyChanged(() => Year);
			}
		}

		public ResultPribevioPrfAdapter Adapter
		{
			get
			{
				return _adapter;
			}
			set
			{
				_adapter = value;
				RaisePropertyChanged(() => Adapter);
			}
		}

		public bool IsBusy
		{
			get
			{
				return _isBusy;
			}
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// Refreshes CompanyName only when a company is held in _company; otherwise the name set by
		/// ContextInit stays.
		/// </summary>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			if (_company != null)
			{
				CompanyName = _company.CompanyFullName;
			}
		}

		public bool KeepAlive
		{
			get
			{
				return false;
			}
		}

		public void ContextInit(ResultPribevioPfrAnalysisStepContext context, Action<Exception> onErrorCallback)
		{
			IsBusy = true;
			// The analysis runs on the thread that calls ContextInit, and only the property
			// updates below are posted to the UI thread.
			var result = new PfrPribevioRiskAnalyser()
				.Analyse(
					 context.Company
					, context.Year - 1
					, context.PfrDocs
					, context.PribevioDocs
					, context.ДополнительныеСведения
					, context.PribevioDocsFromPreviousYear
				);

			var adapter = new ResultPribevioPrfAdapter(result);

			// The UI-bound properties are set in one dispatcher callback, so the view sees the
			// name, year and adapter change together, and IsBusy goes false only after Adapter is
			// set.
			UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
				CompanyName = context.Company.CompanyFullName;
				Year = context.Year;
				Adapter = adapter;
				IsBusy = false;
			}));

		}


	}

	/// <summary>
	/// Bundles everything the result step needs: the company, the year, both document sets for that
	/// year, the previous year's Pribevio documents and the additional data. Each property is set
	/// once in the constructor.
	/// </summary>
	public class ResultPribevioPfrAnalysisStepContext
	{
		public ResultPribevioPfrAnalysisStepContext(ICompany company, int year, IEnumerable<IDocumentExchange> pfrDocs, IEnumerable<IDocument> pribevioDocs, ИДополнительныеСведения ИДополнительныеСведения, IEnumerable<IDocument> pribevioDocsFromPreviousYear)
		{
			Company = company;
			Year = year;
			PfrDocs = pfrDocs;
			PribevioDocs = pribevioDocs;
			PribevioDocsFromPreviousYear = pribevioDocsFromPreviousYear;
			ДополнительныеСведения = ИДополнительныеСведения;
		}

		public ICompany Company { get; private set; }

		public int Year { get; private set; }

		public IEnumerable<IDocumentExchange> PfrDocs { get; private set; }

		public IEnumerable<IDocument> PribevioDocs { get; private set; }

		public IEnumerable<IDocument> PribevioDocsFromPreviousYear { get; private set; }

		public ИДополнительныеСведения ДополнительныеСведения { get; private set; }
	}

	/// <summary>
	/// Read-only view-model facade over an analysis result, so the view binds to a BaseViewModel
	/// instead of the logic-layer object. Компания and Год pass straight through, and each risk
	/// property wraps the matching risk of the result.
	/// </summary>
	public class ResultPribevioPrfAdapter : BaseViewModel, ИРезультатАнализаРисковПроверкиПФРиФСС
	{
		private ИРезультатАнализаРисковПроверкиПФРиФСС _item;

		public ResultPribevioPrfAdapter(ИРезультатАнализаРисковПроверкиПФРиФСС result)
		{
			_item = result;
		}

		public ICompany Компания
		{
			get
			{
				return _item.Компания;
			}
		}

		public int Год
		{
			get
			{
				return _item.Год;
			}
		}

		/// <summary>
		/// Each risk getter follows the same pattern: a null risk in the result stays null, so the
		/// view can leave it out, and a non-null risk is wrapped in a new РискПроверкиАдапер on
		/// every read, so two reads never return the same instance.
		/// </summary>
		public ИРискПроверки ПоПериодичностиПроверок
		{
			get
			{
				if (_item.ПоПериодичностиПроверок == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоПериодичностиПроверок);
			}
		}

		public ИРискПроверки ПоНеоднокртномуВнесениюИзменений
		{
			get
			{
				if (_item.ПоНеоднокртномуВнесениюИзменений == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоНеоднокртномуВнесениюИзменений);
			}
		}

		public ИРискПроверки ПоНесвоевременномуПредставлениюСведений
		{
			get
			{
				if (_item.ПоНесвоевременномуПредставлениюСведений == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоНесвоевременномуПредставлениюСведений);
			}
		}

		public ИРискПроверки ПоПрименениюПонижающихТарифов
		{
			get
			{
				if (_item.ПоПрименениюПонижающихТарифов == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоПрименениюПонижающихТарифов);
			}
		}

		public ИРискПроверки ПоНаличиюЗадолжностиСтраховыхВзносов
		{
			get
			{
				if (_item.ПоНаличиюЗадолжностиСтраховыхВзносов == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоНаличиюЗадолжностиСтраховыхВзносов);
			}
		}

		public ИРискПроверки ПоПолнотеПредставленияОтчетов
		{
			get
			{
				if (_item.ПоПолнотеПредставленияОтчетов == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоПолнотеПредставленияОтчетов);
			}
		}

		public ИРискПроверки ПоРасходамНаСтрахование
		{
			get
			{
				if (_item.ПоРасходамНаСтрахование == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоРасходамНаСтрахование);
			}
		}

		public ИРискПроверки ПоНачислениюВыплатРаботникам
		{
			get
			{
				if (_item.ПоНачислениюВыплатРаботникам == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоНачислениюВыплатРаботникам);
			}
		}

		public ИРискПроверки ПоНаличиюОшибокКамеральныхПроверок
		{
			get
			{
				if (_item.ПоНаличиюОшибокКамеральныхПроверок == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоНаличиюОшибокКамеральныхПроверок);
			}
		}

		public ИРискПроверки ПоНесоответствиюВОтчетахНачисленийПРФиФСС
		{
			get
			{
				if (_item.ПоНесоответствиюВОтчетахНачисленийПРФиФСС == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоНесоответствиюВОтчетахНачисленийПРФиФСС);
			}
		}

		public ИРискПроверки ПоУменьшениеСуммыНачисленныхВзносов
		{
			get
			{
				if (_item.ПоУменьшениеСуммыНачисленныхВзносов == null)
				{
					return null;
				}
				return new РискПроверкиАдапер(_item.ПоУменьшениеСуммыНачисленныхВзносов);
			}
		}
	}

	/// <summary>
	/// Wraps a single risk for binding. РискПроверки passes through unchanged, and Описание is
	/// copied into a collection the view can bind to.
	/// </summary>
	public class РискПроверкиАдапер : BaseViewModel, ИРискПроверки
	{
		private ИРискПроверки _item;

		public РискПроверкиАдапер(ИРискПроверки item)
		{
			_item = item;
		}

		/// <summary>
		/// Marked not bindable so designers and binding tools do not offer the raw wrapped object,
		/// while code can still reach it.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		public ИРискПроверки Item
		{
			get
			{
				return _item;
			}
		}

		public FinancialAnalysis.LogicLayer.Shared.Enums.РискПроверки РискПроверки
		{
			get
			{
				return _item.РискПроверки;
			}
		}

		/// <summary>
		/// A new ObservableCollection is built from the wrapped descriptions on every read, so
		/// later changes to the source are not seen. If the source is null, the collection
		/// constructor throws ArgumentNullException.
		/// </summary>
		public IEnumerable<string> Описание
		{
			get
			{
				return new System.Collections.ObjectModel.ObservableCollection<string>(_item.Описание);
			}
		}
	}
}
