using System;
using System.Linq;
using System.Collections.Generic;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// ViewModel для выбора ставки НДС
    /// </summary>
    class NDSViewModel : WithCommandsViewModel, INDSViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        /// <summary>
        /// Регион-менеджер
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Шина событий
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Сервис, представляющий глобальное состояние приложения
        /// </summary>
        protected IApplicationState _appState;

        /// <summary>
        /// Хранит признак Без НДС 
        /// </summary>
        bool _NDSFree;
        

        /// <summary>
        /// Список ставок НДС
        /// </summary>
        List<NDSEnum> _NDSTaxList;

        /// <summary>
        /// Редактируемая компания
        /// </summary>
        protected ICompany _editableCompany;

        /// <summary>
        /// Фасад доступа к БД инфраструктуры
        /// </summary>
        protected IInfrastructureDalFacade _dalFacade;

        /// <summary>
        /// Сервис юнита работы для инфраструктуры
        /// </summary>
        protected IInfrastructureUoWService _uowService;
        
        /// <summary>
        /// Признак БЕЗ НДС
        /// </summary>
        public bool NDSFree
        {
            // The setter goes through SetNDSFree, so the tax list and the flag stay in step.
            get { return _NDSFree; }
            set { SetNDSFree(value); }
        }

        /// <summary>
        /// Редактируемая компания
        /// </summary>
        protected ICompany EditableCompany
        {
            // Setting the company also re-derives NDSFree from the current tax list.
            get { return _editableCompany; }
            set
            {
                _editableCompany = value;
                UpdateView();
                RaisePropertyChanged(() => EditableCompany);
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public NDSViewModel(
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IInfrastructureUoWService uowService,
            IInfrastructureDalFacade dalFacade,
            IApplicationState appState
        ) {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _appState = appState;

            _NDSTaxList = new List<NDSEnum>();
            SubscribeEvents();            
        }

        /// <summary>
        /// Подписка на события
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SetTaxParamsEvent>().Subscribe(SetTaxParams);
            _eventAggregator.GetEvent<ShowTaxParamsEvent>().Subscribe(ShowTaxParams);
        }

        /// <summary>
        /// Показать параметры налогообложения
        /// </summary>
        /// <param name="handeledEvent">Событийный аргумент</param>
        private void ShowTaxParams(ShowTaxParamsEvent handeledEvent)
        {
            // The list is copied before the company is set, because the EditableCompany setter
            // calls UpdateView, which reads this list.
            _NDSTaxList = handeledEvent.TaxParams.NDSTaxesTypes.ToList();
            EditableCompany = handeledEvent.Company;

            UpdateView();
            // The observer is given a getter over NDSFree, so change tracking reads the live flag.
            handeledEvent.ChangeObserver.Create(() => NDSFree);
        }

        /// <summary>
        /// Установить параметры налогообложения
        /// </summary>
        /// <param name="handeledEvent">Событийный аргумент</param>
        private void SetTaxParams(SetTaxParamsEvent handeledEvent)
        {
            // Normalises before saving: an empty list becomes [NDS_0], and NDS_0 is dropped when
            // other rates exist. For example, [NDS_0, NDS_None] becomes [NDS_None]. The list is
            // handed over by reference, not copied.
            if(_NDSTaxList.Count == 0)
                _NDSTaxList.Add(NDSEnum.None);
            if (_NDSTaxList.Count > 1 && _NDSTaxList.Contains(NDSEnum.None))
                _NDSTaxList.Remove(NDSEnum.None);
            handeledEvent.TaxParams.NDSTaxesTypes = _NDSTaxList;
        }

        /// <summary>
        /// Установить ставки НДС
        /// </summary>
        /// <param name="value">Выбрана ставка НДС Без НДС</param>
        private void SetNDSFree(bool value)
        {
            // Turning the flag on adds NDS_None at most once; turning it off removes it and leaves
            // the other rates as they are.
            _NDSFree = value;
            RaisePropertyChanged(() => NDSFree);
            if(_NDSFree)
                _NDSTaxList.AddIfNotContains(NDSEnum.NDSFree);
            else
                _NDSTaxList.Remove(NDSEnum.NDSFree);
        }

        /// <summary>
        /// Обновить
        /// </summary>
        private void UpdateView()
        {
            //Если список НДС компании содержит ставку "Без НДС", NDSFree = true.
            NDSFree = _NDSTaxList.Contains(NDSEnum.NDSFree);
        }

        #region INDSViewModel Members
        /// <summary>
        /// Получить результат настройки 
        /// </summary>
        public NDSEnum[] Result
        {
            // An empty list is reported as [NDS_0], matching the default used in SetTaxParams;
            // otherwise a copy of the list is returned.
            get
            {
                if(_NDSTaxList.Count == 0)
                    return new [] { NDSEnum.None };
                return _NDSTaxList.ToArray();
            }
        }
        #endregion

        #region Навигация

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Navigation away is always confirmed without a prompt.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning false means Prism never reuses this instance as a navigation target.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        /// <summary>
        /// Отписка от событий при уходе со страницы
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<SetTaxParamsEvent>().Unsubscribe(SetTaxParams);
            _eventAggregator.GetEvent<ShowTaxParamsEvent>().Unsubscribe(ShowTaxParams);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

    }
    
}
