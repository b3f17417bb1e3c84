/*
 * View model for the wizard step that collects the extra analysis flags. The wizard calls
 * ContextInit with the company and year, which builds a new adapter over a fresh
 * ДополнительныеСведения. The view binds to the adapter's boolean properties, each of which writes
 * straight through to the wrapped item. When the wizard moves forward, it reads Adapter.Item as
 * the step's result. The navigation callbacks do nothing, and KeepAlive is false, so the region
 * does not keep this view model once it is navigated away from.
 */
using System;
using System.ComponentModel;
using FinancialAnalysis.LogicLayer.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.MVVM;

using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;
using Microsoft.Practices.Prism.Regions;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Модель представления дополнительных параметров анализа.
    /// </summary>
    public class PribevioPfrRiskAnalysisParametersViewModel : WithCommandsViewModel, IWizardContextProvider<PribevioPfrRiskAnalysisParametersContext>,
                                                 INavigationAware, IRegionMemberLifetime
    {
        #region Fields

        bool _isIndividual;
        private ДополнительныеСведенияАдаптер _adapter;
        private bool _isBusy;

        #endregion

        #region Constructors

        /// <summary>
        /// Создает экземпляр PribevioPfrRiskAnalysisParametersViewModel.
        /// </summary>
        public PribevioPfrRiskAnalysisParametersViewModel()
        {
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Получает признак занятости.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged.
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Получает признак выбранного лица, является ли оно физическим
        /// </summary>
        public bool IsIndividual
        {
            get { return _isIndividual; }
            private set
            {
                _isIndividual = value;
                RaisePropertyChanged(() => IsIndividual);
            }
        }

        /// <summary>
        /// Null until ContextInit runs. Setting it raises PropertyChanged so the view rebinds to
        /// the new adapter's flags; the wizard reads Item from whatever adapter is current when it
        /// leaves this step.
        /// </summary>
        public ДополнительныеСведенияАдаптер Adapter
        {
            get { return _adapter; }
            private set { _adapter = value; RaisePropertyChanged(() => Adapter); }
        }

        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Проверка возможности выполнения перехода в регион.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        /// <returns>Признак выполнения перехода.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism may target an existing instance of this view for a navigation
            // request instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Навигация из вида.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Навигация в вид.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        #region IWizardContextProvider<PribevioPfrRiskAnalysisParametersContext> Members

        /// <summary>
        /// False tells the region not to keep this view once it is deactivated, so a later visit to
        /// the step can get a new instance.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the adapter with one for the given company and year, discarding any flags set
        /// on the previous adapter. onErrorCallback is not invoked here, so an exception from the
        /// adapter constructor propagates to the wizard that called ContextInit.
        /// </summary>
        public void ContextInit(PribevioPfrRiskAnalysisParametersContext context, Action<Exception> onErrorCallback)
        {
            Adapter = new ДополнительныеСведенияАдаптер(context.Company, context.Year);
        }

        #endregion

        /// <summary>
        /// Доп. сведения
        /// </summary>
        public class ДополнительныеСведенияАдаптер : BaseViewModel
        {
            /// <summary>
            /// The wrapped data object. Every flag property reads and writes it directly, so the
            /// adapter keeps no copy of the values.
            /// </summary>
            private ИДополнительныеСведения _item;

            /// <summary>
            /// Конструктор
            /// </summary>
            public ДополнительныеСведенияАдаптер(ICompany company, int year)
            {
                if (_item == null)
                    _item = new ДополнительныеСведения(company,year);
            }

            /// <summary>
            /// Конструктор
            /// </summary>
            public ДополнительныеСведенияАдаптер(ИДополнительныеСведения item)
            {
                // Wraps the given item as is. With a null item, Item returns null and every flag
                // property throws when accessed.
                _item = item;
            }

            /// <summary>
            /// Marked not bindable, so the view binds to the flag properties instead. The wizard
            /// takes this reference to pass the collected values on.
            /// </summary>
            [Bindable(false)]
            public ИДополнительныеСведения Item 
            { 
                get { return _item; }
            }
        
            /// <summary>
            /// This and the flag properties below forward get and set to the same-named member of
            /// _item. A checkbox change therefore lands directly in the object that the wizard
            /// later picks up.
            /// </summary>
            public bool СовместнаяПроверкаПФРиФСС
            {
                get { return _item.СовместнаяПроверкаПФРиФСС; }
                set
                {
                    _item.СовместнаяПроверкаПФРиФСС = value;
                    RaisePropertyChanged(() => СовместнаяПроверкаПФРиФСС);
                }
            }

            public bool НеоднократноеВнесениеКорректировок
            {
                get { return _item.НеоднократноеВнесениеКорректировок; }
                set
                {
                    _item.НеоднократноеВнесениеКорректировок = value;
                    RaisePropertyChanged(() => _item.НеоднократноеВнесениеКорректировок);
                }
            }

            public bool НесвоевременноеПредоставлениеСведений
            {
                get { return _item.НесвоевременноеПредоставлениеСведений; }
                set
                {
                    _item.НесвоевременноеПредоставлениеСведений = value;
                    RaisePropertyChanged(() => _item.НесвоевременноеПредоставлениеСведений);
                }
            }

            public bool ПрименениеПониженныхТарифов
            {
                get { return _item.ПрименениеПониженныхТарифов; }
                set
                {
                    _item.ПрименениеПониженныхТарифов = value;
                    RaisePropertyChanged(() => _item.ПрименениеПониженныхТарифов);
                }
            }

            public bool НаличиеЗадолженности
            {
                get { return _item.НаличиеЗадолженности; }
                set
                {
                    _item.НаличиеЗадолженности = value;
                    RaisePropertyChanged(() => _item.НаличиеЗадолженности);
                }
            }

        }
    }
}
