/*
 * Acts as the shared context for every step of the tax analysis wizard. The single object
 * implements all step and builder interfaces, and GetContext hands it back cast to whichever
 * interface a step asks for. The builder methods only forward to the wrapped ITaxAnalysisBuilder.
 * The Next, Back and Cancel commands call the navigation delegates passed in by the caller and
 * notify subscribers held in two lists of WeakDelegateReference. Dispose and OnException both
 * cancel and then drop those lists.
 */
namespace FinancialAnalysis.Module.Views.TaxAnalysis.Wizard
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Input;
	using System.Windows.Threading;
	using Microsoft.Practices.Prism.Commands;
	using LANBEREL.Infrastructure.DAL.Entities;
	using LANBEREL.Infrastructure.Interface;
	using FinancialAnalysis.LogicLayer;
	using FinancialAnalysis.LogicLayer.TaxAnalysis;
	using FinancialAnalysis.Module.Enums;
	using LANBEREL.Pfr.DAL.Entities;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.MVVM;
	using LANBEREL.Utility.Weak;
	using LANBEREL.Utility.WPF;

	public class TaxAnalysisWizardContext : ITaxAnalysisBuilder,
		ITaxAnalysisBuilderZENDATRA,
		ITaxAnalysisBuilderPFR,
		ITaxAnalysisBuilderPRIBEVIO,
		ITaxAnalysisBuilderResult,
		IMainStepContext,
		ITaxAnalysisContext,
		IZendatraStepContext,
		IYearPeriodContext,
		IPfrStepContext,
		IPribevioStepContext,
		IResultStepContext,
		IContextProvider,
		IDisposable
	{
		#region Поля

		private readonly ITaxAnalysisBuilder _builder;

		/// <summary>
		/// Subscribers are stored as WeakDelegateReference entries. Entries whose Target is null
		/// are pruned before each add and each raise.
		/// </summary>
		private List<WeakDelegateReference> _subscribesOnNext;

		private List<WeakDelegateReference> _subscribesOnComplited;

		/// <summary>
		/// Текущий шаг.
		/// </summary>
		private TaxAnalysisStep _currentStep;

		/// <summary>
		/// Действие, вызываемое при возникновении ошибок.
		/// </summary>
		private readonly Action<Exception> _onException;

		#endregion

		#region Конструкторы

		public TaxAnalysisWizardContext(TaxAnalysisStep mainStep, 
			ITaxAnalysisBuilder builder, 
			Func<TaxAnalysisStep> onNext,
			Func<TaxAnalysisStep> onBack,
			Action onCancel,
			Action<Exception> onException)
		{
			_builder = builder;
			// Stores the step that is current at the time of the next Next click. Subscribers
			// receive this step.
			_currentStep = mainStep;
			_onException = onException;
			_subscribesOnNext = new List<WeakDelegateReference>();
			_subscribesOnComplited = new List<WeakDelegateReference>();

			NextCommand = new DelegateCommand(() =>
			{
				// Subscribers are notified before onNext runs, so they receive the step being
				// left, not the one that onNext returns.
				RaiseOnNext();
				_currentStep = onNext();
			});

			BackCommand = new DelegateCommand(() =>
			{
				// Going back updates the current step without notifying any subscriber.
				_currentStep = onBack();
			});

			CancelCommand = new DelegateCommand(() =>
			{
				// Completion subscribers run first, then onCancel. Dispose and OnException also
				// follow this order through this command.
				RaiseOnComplited();
				onCancel();
			});
		}

		#endregion 

		#region Свойства из контракта.


		public int Year { get; set; }

		public PeriodType Period { get; set; }

		public ICompany Company { get; set; }

		#endregion

		#region Свойства из интерфейсов

		public ICommand NextCommand { get; private set; }

		public ICommand BackCommand { get; private set; }

		public ICommand CancelCommand { get; private set; }

		#endregion

		#region Методы из интерфейсов

		void ITaxAnalysisBuilderZENDATRA.SetZENDATRA(IEnumerable<LANBEREL.Tax.DAL.Entities.IDocument> data)
		{
			_builder.SetZENDATRA(data);
		}

		void ITaxAnalysisBuilderZENDATRA.SetTrading(int value)
		{
			_builder.SetTrading(value);
		}

		void ITaxAnalysisBuilderPFR.SetPFR(IEnumerable<IDocumentExchange> data)
		{
			_builder.SetPFR(data);
		}

		void ITaxAnalysisBuilderPRIBEVIO.SetPRIBEVIO(IEnumerable<LANBEREL.Pribevio.DAL.Entities.IDocument> data)
		{
			_builder.SetPRIBEVIO(data);
		}

		ITaxAnalysisCompanyReport ITaxAnalysisBuilderResult.Build()
		{
			return _builder.Build();
		}

		#endregion

		#region методы

		public void SubscribeOnNext(Action<TaxAnalysisStep> onNext)
		{
			RemoveDead(_subscribesOnNext);
			// Pruning before adding keeps entries with a null Target from piling up between
			// raises.
			_subscribesOnNext.Add(new WeakDelegateReference(onNext));
		}

		public void SubscribeOnComplited(Action onComplited)
		{
			RemoveDead(_subscribesOnComplited);
			_subscribesOnComplited.Add(new WeakDelegateReference(onComplited));
		}

		private void RaiseOnNext()
		{
			RemoveDead(_subscribesOnNext);
			_subscribesOnNext.ForEach(e =>
			{
				// Entries that do not hold an Action<TaxAnalysisStep> are skipped.
				var value = e.Target as Action<TaxAnalysisStep>;

				if (value.IsNotNull())
				{
					value(_currentStep);
				}
			});
		}

		private void RaiseOnComplited()
		{
			RemoveDead(_subscribesOnComplited);
			_subscribesOnComplited.ForEach(e =>
			{
				var value = e.Target as Action;

				if (value.IsNotNull())
				{
					value();
				}
			});
		}

		/// <summary>
		/// Определяет остались ли в списке объекты, которые уже удалены сборщиком мусора.
		/// </summary>
		/// <param name="subscribes">Список делегатов подписчиков.</param>
		private void RemoveDead(List<WeakDelegateReference> subscribes)
		{
			// Removes every entry whose Target is null.
			subscribes.RemoveAll(e => e.Target.IsNull());
		}

		#region IDisposable

		/// <inheritdoc />
		T IContextProvider.GetContext<T>()
		{
			// The cast uses as, so the result is null when this object does not implement T.
			return this as T;
		}

		public void Dispose()
		{
			// The null list marks a context that is already disposed, so a second Dispose does
			// nothing.
			if (_subscribesOnComplited == null)
			{
				return;
			}

			CancelCommand.Execute(null);
			_subscribesOnComplited = null;
			_subscribesOnNext = null;
		}

		#endregion

		#region OnException


		public void OnException(Exception ex)
		{
			// The cancel and the error callback are queued through the UI dispatcher at Normal
			// priority. They therefore run on the UI thread after this call returns, in the same
			// cancel-then-clear order that Dispose uses.
			UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
				CancelCommand.Execute(null);
				_subscribesOnComplited = null;
				_subscribesOnNext = null;
				_onException(ex);
			}));
		}

		#endregion


		#endregion

	}
}
