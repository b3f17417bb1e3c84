/*
 * Prism event whose payload pairs a list of companies with the activity mode chosen in the main
 * company filter.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Module.Events
{
    class CompanyMainFilterChangedEventArg
    {
        /// <summary>
        /// Контрагенты
        /// </summary>
        public List<ICompany> Companies { get; set; }

        /// <summary>
        /// Режим фильтрации контрагентов - актуальные/архивные/все
        /// </summary>
        public CompanyFilterActivityMode FilterMode { get; set; }
    }

    class CompanyMainFilterChangedEvent : CompositePresentationEvent<CompanyMainFilterChangedEventArg>
    {
    }
}
