/*
 * Builds the connection tree view for one company. It loads the company's connections inside a
 * unit-of-work scope and, when there are any, creates a fresh view model through the injected
 * delegate. The view model is set up with the company and its connections and wrapped in a
 * TalrefenTreeView; with no connections the result is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.Module.Views;

namespace LANBEREL.Talrefen.Module
{
    /// <summary>
    /// Фабрика съемщиков РПН
    /// </summary>
    internal class TreeFactory : ITreeFactory
    {
        #region Constructor

        ///<summary>
        /// Конструктор
        ///</summary>
        ///<param name="dalFacade">Фасад доступа к РПН</param>
        ///<param name="uowService">Сервис UoW</param>
        ///<param name="getTalrefenTreeViewModel">Делегат, создающий модель представления съемщика РПН</param>
        public TreeFactory(ITalrefenDalFacade dalFacade, ITalrefenUoWService uowService, Func<ITalrefenTreeViewModel> getTalrefenTreeViewModel)
        {
            _getTalrefenTreeViewModel = getTalrefenTreeViewModel;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }
        
        #endregion

        #region Public methods

        /// <summary>
        /// Создать для компании может быть не связанный набор объектов
        /// </summary>
        /// <param name="company">Компания</param>
        public TalrefenTreeView Create(ICompany company)
        {
            IEnumerable<IConnection> connections;
            // The query is materialized with ToList inside the scope, so the connections are read
            // while the scope is open and the later count works on the in-memory list.
            using (_uowService.GetScope())
            {
                connections = _dalFacade.Repositories.ConnectionRepository.Query(new TalrefenConnectionQueryParam
                {
                    CompanyIdentifier = company.Identifier
                }).ToList();
            }
            // An empty list gives null rather than an empty tree.
            if (connections.Count() > 0)
            {
                // Each call of the delegate yields a new view model, since the type is registered
                // transient, so trees for different companies do not share state.
                var talrefenTreeViewModel = _getTalrefenTreeViewModel();
                talrefenTreeViewModel.SetupViewModel(company, connections);

                return new TalrefenTreeView(talrefenTreeViewModel);
            }
            else
            {
                return null;
            }
            
        }
        #endregion

        #region Fields

        private readonly Func<ITalrefenTreeViewModel> _getTalrefenTreeViewModel;
        private readonly ITalrefenUoWService _uowService;
        private readonly ITalrefenDalFacade _dalFacade;

        #endregion

    }
}
