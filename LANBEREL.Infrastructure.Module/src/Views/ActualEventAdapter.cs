using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Событие календаря в списке актуальных событий: дата, описание и компании, к которым оно относится.
    /// </summary>
    public class ActualEventAdapter
    {
        public ActualEventAdapter(DateTime date, string description, IEnumerable<ICompany> companies)
        {
            Date = date;
            Description = description;
            Companies = companies.ToArray();
        }

        /// <summary>
        /// Дата события.
        /// </summary>
        public DateTime Date { get; private set; }

        /// <summary>
        /// Описание события.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Компании, к которым относится событие.
        /// </summary>
        public IEnumerable<ICompany> Companies { get; private set; }
    }
}
