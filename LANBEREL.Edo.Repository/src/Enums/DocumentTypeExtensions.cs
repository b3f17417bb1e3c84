using System.Linq;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Repository.Enums
{
    /// <summary>
    /// Признаки типов документов
    /// </summary>
    public static class DocumentTypeExtensions
    {
        /// <summary>
        /// Показывается ли документ этого типа в интерфейсе (тип отмечен UIFilter)
        /// </summary>
        public static bool ShowInUI(this DocumentType type)
        {
            return UIFilterAttribute.GetAllWithAttribute<DocumentType>().Contains(type);
        }
    }
}
