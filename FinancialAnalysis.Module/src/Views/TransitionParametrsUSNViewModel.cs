/*
 * Backs a wizard step that shows USN transition parameters for a company. ContextInit is the entry
 * point. If the context already carries parameters, it wraps them in an adapter at once. Otherwise
 * it loads them on a background task through the transition service and posts the outcome back to
 * the UI thread. IsBusy reflects the load, HasErrors and Errors read the stored service result,
 * and IsIndividual follows the company's taxpayer type. KeepAlive is false, so Prism drops this
 * view model from its region when navigation leaves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FinancialAnalysis.Module.Views.TaxAnalysis.TransitionToUSNPart;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.USN;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    public class TransitionParametrsUSNViewModel : WithCommandsViewModel, IWizardContextProvider<TransitionParametrsUSNContext>, INavigationAware, IRegionMemberLifetime
    {
        #region ПОЛЯ
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private bool _isIndividual = false;
        private FinancialAnalysis.Module.Views.TaxAnalysis.TransitionToUSNPart.ПоказателиПереходаНаУСНАдаптер _adapter;
        private IUsnTransitionService _usnTransitionService;
        /// <summary>
        /// Set only by the background load and stays null when parameters come in with the context;
        /// HasErrors treats null as no errors.
        /// </summary>
        private IUsnTransitionInfoForCompany _result;
        private bool _isBusy = false;

        #endregion

        #region КОНСТРУКТОР
        public TransitionParametrsUSNViewModel(IEventAggregator eventAggregator,
                                               IRegionManager regionManager,
                                               IUsnTransitionService usnTransitionService)
        {
            this._eventAggregator = eventAggregator;
            this._regionManager = regionManager;
            this._usnTransitionService = usnTransitionService;
            ConfigureCommands();
        }
        #endregion

        #region СВОЙСТВА

        /// <summary>
        /// True from the start of a background load until the finally block's dispatched reset.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                _isBusy = value;
                this.RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsIndividual
        {
            get { return _isIndividual; }
            private set
            {
                _isIndividual = value;
                this.RaisePropertyChanged(() => this.IsIndividual);
            }
        }

        public FinancialAnalysis.Module.Views.TaxAnalysis.TransitionToUSNPart.ПоказателиПереходаНаУСНАдаптер Adapter
        {
            get { return _adapter; }
            private set
            {
                _adapter = value;
                this.RaisePropertyChanged(() => this.Adapter);
            }
        }

        /// <summary>
        /// Has no setter, so its change is announced explicitly after a load completes.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return _result.IsNotNull() ? _result.HasErrors : false;
            }
        }

        public IEnumerable<string> Errors
        {
            get
            {
                return _result.With(e => e.Errors);
            }
        }
        #endregion

        #region INavigationAware
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Part of Prism's IRegionMemberLifetime; returning false removes the view from the region
        /// on navigating away instead of reusing it.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }
        #endregion
        

        #region Методы

        private void ConfigureCommands()
        {
        }

        public void ContextInit(TransitionParametrsUSNContext context, Action<Exception> onErrorCallback)
        {
            // Ready-made parameters skip the service call and the busy state entirely.
            if (context.TransitionParametrs != null)
            {
                if (context.TransitionParametrs.Компания != null)
                {
                    // True for either individual taxpayer type and false for any other; left
                    // unchanged when the company is null.
                    this.IsIndividual =
                        context.TransitionParametrs.Компания.TaxpayerType ==
                        TaxpayerTypeEnum.IndividualWithoutWorkers ||
                        context.TransitionParametrs.Компания.TaxpayerType ==
                        TaxpayerTypeEnum.IndividualWithWorkers;
                }
                this.Adapter = new ПоказателиПереходаНаУСНАдаптер(context.TransitionParametrs);
            }
            else
            {
                // Raised before the task starts so the busy indicator shows for the whole service
                // call.
                IsBusy = true;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Runs off the UI thread and is stored in the field before any check, so
                        // HasErrors and Errors later read this same result.
                        this._result = this._usnTransitionService.GetTransitionInfoForCompany(
                                                                context.Company,
                                                                context.Year);
                        ПоказателиПереходаНаУСНАдаптер adapter = null;
                        if (!_result.HasErrors)
                        {
                            adapter = new ПоказателиПереходаНаУСНАдаптер(_result.Table);
                        }
                        else
                        {
                            // Errors are joined with single spaces, so "A" and "B" become "A B".
                            // Throwing skips the UI update below and sends the text to the catch
                            // block.
                            throw new Exception(String.Join(" ",_result.Errors.ToArray()));
                        }

                        // Bound properties are changed only through the UI dispatcher, because
                        // this code runs on a worker thread.
                        LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                            {
                                this.RaisePropertyChanged(() => HasErrors);
                                this.RaisePropertyChanged(() => Errors);
                                if (!HasErrors)
                                {
                                    // The adapter is non-null here, since a result without errors
                                    // is the only case in which it was built.
                                    if (adapter.Item.Компания != null)
                                    {
                                        this.IsIndividual =
                                            adapter.Item.Компания.TaxpayerType ==
                                            TaxpayerTypeEnum.IndividualWithoutWorkers ||
                                            adapter.Item.Компания.TaxpayerType ==
                                            TaxpayerTypeEnum.IndividualWithWorkers;
                                    }
                                    this.Adapter = adapter;
                                }
                            }));
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including the joined error text, reaches the caller only
                        // through this callback, which may be null.
                        if (onErrorCallback != null)
                            onErrorCallback(ex);
                    }
                    finally
                    {
                        // Queued on success and on failure. At the same priority it runs after the
                        // update posted above, so the busy flag clears only once Adapter has been
                        // set.
                        UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,new Action(()=>{
                            IsBusy = false;
                        }));
                    }
                });
            }
        }
        #endregion
    }
}
