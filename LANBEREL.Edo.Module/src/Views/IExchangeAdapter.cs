using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Интерфейс адаптера обмена документами
    /// </summary>
    public interface IExchangeAdapter
    {
        /// <summary>
        /// Получает документы обмена
        /// </summary>
        List<IDocumentAdapter> Documents { get; }

        /// <summary>
        /// Получает или задает признак отображения подробностей
        /// </summary>
        bool IsDetailsVisible { get; set; }

        /// <summary>
        /// Получает или задает признак выбора
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Получает или задает признак выделения
        /// </summary>
        bool IsHighLighted { get; set; }

        /// <summary>
        /// Получает дату создания
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Получает название компании
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Получает контрагента
        /// </summary>
        string ContractingParty { get; }

        /// <summary>
        /// Получает основной документ обмена
        /// </summary>
        IDocument MainDocument { get; }
    }
}
