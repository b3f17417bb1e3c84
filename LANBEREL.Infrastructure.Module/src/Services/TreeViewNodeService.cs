/*
 * Keeps factory functions that build connection trees for a company and runs them on request.
 * Infrastructure trees are registered per ModuleType in a dictionary. The Edo tree and the
 * analysis tree each have a single slot that a later registration overwrites. The Get methods
 * invoke the stored function with the given company. Counters come from publishing a
 * GetReportingCountEvent through the event aggregator and reading the totals that subscribers
 * write back into the argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using Microsoft.Practices.Prism.Events;


namespace LANBEREL.Infrastructure.Module.Services
{
    public class TreeViewNodeService : ITreeViewNodeService
    {
        /// <summary>
        /// Ф-я вызываемая с перебором для всех модулей
        /// </summary>
        private IDictionary<ModuleType, Func<ICompany, IConnectionTree>> _getInfConnectionViewFuncs = new Dictionary<ModuleType, Func<ICompany, IConnectionTree>>();


        private Func<ICompany, IConnectionTree> _getEdoConnectionViewFunc;

        private Func<ICompany, IConnectionTree> _getAnalysisCompanyViewFunc;

        private IEventAggregator _eventAggregator;

        public TreeViewNodeService(IEventAggregator eventAggregator)
	    {
            _eventAggregator = eventAggregator;
	    }

        public IEnumerable<IConnectionTree> GetAllInfrastructureTreeConnectionViews(ICompany forCompany)
        {
            // The query is deferred: each enumeration calls every registered function again and
            // includes registrations made since this call.
            return _getInfConnectionViewFuncs.Select(f => f.Value.Invoke(forCompany));
        }


        /// <summary>
        /// Получить дерево подключений контрагента модуля учёта
        /// </summary>
        public IConnectionTree GetInfrastructureTreeConnectionView(ICompany forCompany, ModuleType forModule)
        {
            // A module that registered no function has no tree: null, which the trees skip.
            Func<ICompany, IConnectionTree> getConnectionViewFunc;
            return _getInfConnectionViewFuncs.TryGetValue(forModule, out getConnectionViewFunc) ? getConnectionViewFunc.Invoke(forCompany) : null;
        }

        public void RegistrateInfrastructureTreeAddConnectionFunction(Func<ICompany, IConnectionTree> getConnectionViewFunc, ModuleType forModule)
        {
            // Dictionary.Add throws ArgumentException if the module already has a function, so
            // each module can register only once.
            _getInfConnectionViewFuncs.Add(forModule, getConnectionViewFunc);
        }

        public void RegistrateEdoTreeAddConnectionFunction(Func<ICompany, IConnectionTree> getConnectionViewFunc)
        {
            _getEdoConnectionViewFunc = getConnectionViewFunc;
        }

        public IConnectionTree GetEdoTreeConnectionView(ICompany forCompany)
        {
            // RegistrateEdoTreeAddConnectionFunction must have been called first; otherwise the
            // stored delegate is null and Invoke throws NullReferenceException.
            return _getEdoConnectionViewFunc.Invoke(forCompany);
        }


        public void RegistrateAnalTreeAddCompanyFunction(Func<ICompany, IConnectionTree> getConnectionViewFunc)
        {
            _getAnalysisCompanyViewFunc = getConnectionViewFunc;
        }

        public IConnectionTree GetAnalTreeCompanyView(ICompany forCompany)
        {
            return _getAnalysisCompanyViewFunc.Invoke(forCompany);
        }

        public long GetCountersForCompany(ICompany forCompany, TreeType treeType)
        {
            // The event carries a one-company list and null as its second argument. The counts are
            // read from args right after Publish returns, so they hold only what subscribers wrote
            // during that call.
            GetReportingCountEventArg args = new GetReportingCountEventArg(new List<ICompany>() { forCompany }, null);

            _eventAggregator.GetEvent<GetReportingCountEvent>().Publish(args);

            switch (treeType)
            {
                case TreeType.Edo:
                    return args.EdoTotalCount;
                case TreeType.Infrastructure:
                    return args.TotalCount;
                // None, like any tree type not listed above, has no counter and ends in an
                // exception.
                case TreeType.None:
                default:
                    throw new Exception("Ошибка получения счётчиков для данного типа дерева навигации");
            }
        }
    }
}
