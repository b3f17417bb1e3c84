using System.Collections.Generic;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Обертка над данными, которые можно получить/отправить в документе
    /// </summary>
    public class DocumentShortInfo
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Тип
        /// </summary>
        public DocumentType Type { get; set; }

        /// <summary>
        /// Список идентификаторов вложений
        /// </summary>
        public IEnumerable<string> AttachmentsIdentifiers { get; set; }
    }
}
