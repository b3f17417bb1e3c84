using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Factories
{
    /// <summary>
    /// Интерфейс ViewFactory, отображающая содержимое 
    /// </summary>
    public interface IAddDocumentsViewFactory
    {
        /// <summary>
        /// Создаёт представление для добавления документа в очередь на обработку
        /// </summary>
        /// <param name="documents">Список документов, на основании которых формируется документ</param>
        /// <param name="confirmAction">Функция подтверждения. Выполняется в случае успешного
        ///             подтверждения действия пользователем</param>
        /// <param name="company">Предприятия, документ для которого формируется</param>
        /// <returns>Возвращает представление для добавления документа в очередь на обработку</returns>
        IView<IPfrAddDocumentViewModel> CreateView(IEnumerable<IDocument> documents,
                                                            Action<IEnumerable<IDocument>> confirmAction,
                                                            ICompany company);
    }
}
