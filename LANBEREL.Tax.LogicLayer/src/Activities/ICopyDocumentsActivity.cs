using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Активность копирования документов
    /// </summary>
    public interface ICopyDocumentsActivity : IActivity
    {
        /// <summary>
        /// Результат работы активности
        /// </summary>
        IEnumerable<IDocument> Result { get; }
    }
}
