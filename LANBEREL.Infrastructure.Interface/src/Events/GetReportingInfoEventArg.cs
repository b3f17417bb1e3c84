using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргумент события запроса информации об отчетности
    /// </summary>
    public class GetReportingInfoEventArg : EventArgs
    {
        /// <summary>
        /// Коллекция документов
        /// </summary>
        private List<IDocumentInfo> _collection;

        /// <summary>
        /// A null delegate here means the operation is never cancelled.
        /// </summary>
        private readonly Func<bool> _cancel;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="count">Кол-во возвращаемых документов</param>
        /// <param name="cancelFunc">Делегат, проверяющий необходимость остановки операции выборки информации</param>
        public GetReportingInfoEventArg(int count, Func<bool> cancelFunc = null)
        {
            Count = count;
            _collection = new List<IDocumentInfo>();
            _cancel = cancelFunc;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="companies">Перечень компаний</param>
        /// <param name="count">Кол-во возвращаемых документов</param>
        /// <param name="cancelFunc">Делегат, проверяющий необходимость остановки операции выборки информации</param>
        public GetReportingInfoEventArg(List<ICompany> companies, int count, Func<bool> cancelFunc = null)
            :this(count, cancelFunc)
        {
            
            TargetCompanies = companies;
        }

        #region Read only
        /// <summary>
        /// Необходимо ли остановить выборку информации
        /// </summary>
        public bool IsCancel { get { return !_cancel.IsNull() && _cancel(); } }

        /// <summary>
        /// Кол-во документов
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Перечень компаний
        /// </summary>
        public List<ICompany> TargetCompanies { get; private set; }

        /// <summary>
        /// коллекция
        /// </summary>
        public IEnumerable<IDocumentInfo> Collection
        {
            get { return _collection.AsEnumerable(); }
        }
        #endregion

        /// <summary>
        /// Добавить информацию
        /// </summary>
        /// <param name="info">Информация</param>
        public void AddInfo(IEnumerable<IDocumentInfo> info)
        {
            // Union removes duplicates using IDocumentInfo equality, then only the newest Count
            // items by CreationDate are kept. For example, with Count 5, adding 4 items and then 3
            // more leaves the 5 newest. A Count of 0 or less leaves the collection empty.
            _collection = _collection.Union(info).OrderByDescending(e => e.CreationDate).Take(Count).ToList();
        }
    }
}
