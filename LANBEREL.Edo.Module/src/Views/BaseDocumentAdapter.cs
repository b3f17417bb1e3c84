using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Базовый адаптер для показа точки входа в списках документов и вложений
    /// </summary>
    public abstract class BaseDocumentAdapter
    {
       

        /// <summary>
        /// Создание адаптера
        /// </summary>
        /// <param name="adaptedItem">Документ</param>
        public BaseDocumentAdapter(IEdoExchangeMember adaptedItem)
        {
            AdaptedItem = adaptedItem;

            // Uses the item's own description when it is non-empty, and otherwise the description
            // of its document type. It is computed once at construction and not updated later.
            Description=!string.IsNullOrEmpty(adaptedItem.Description)?
                        adaptedItem.Description:
                        DocumentType.ToDescription();

            
        }

        /// <summary>
        /// Возвращает наименование файла вложения или документа
        /// </summary>
        public string DocumentName
        {
            get
            {
                return AdaptedItem.Name;
            }
        }

        /// <summary>
        /// Возвращает тип документа
        /// </summary>
        public DocumentType DocumentType
        {
            get
            {
                return AdaptedItem.Type;
            }
        }

        /// <summary>
        /// Возвращает расшифровку типа документа
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Возвращает состояние аннулирования
        /// </summary>
        public CancellationState CancellationState
        {
            get { return AdaptedItem.CancellationState; }
        }

        public IEdoExchangeMember AdaptedItem { get; }
    }
}
