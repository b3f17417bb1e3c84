/*
 * Carries a changed exchange query filter and its company, plus an optional navigation path, as
 * the argument of a filter change.
 */
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Infrastructure.DAL.Entities;


namespace LANBEREL.Pfr.Module.Filters {
    /// <summary>
    /// Аргументы события изменения фильтра
    /// </summary>
    public class FilterChangedArg {

        public FilterChangedArg(PfrExchangeQueryParam query, ICompany company) {
            QueryFilter = query;
            Company = company;
        }

        public FilterChangedArg(PfrExchangeQueryParam query, string navigationPath, ICompany company) :
            this(query, company) {
            // The shorter constructor leaves NavigationPath null.
            NavigationPath = navigationPath;
        }

        /// <summary>
        /// QueryFilter is nullable and publicly settable, unlike the other two properties, which
        /// are fixed at construction.
        /// </summary>
        public PfrExchangeQueryParam? QueryFilter { get; set; }
        public string NavigationPath { get; private set; }
        public ICompany Company { get; private set; }
    }
}
