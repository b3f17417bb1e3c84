using System;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Информация о вложении
    /// </summary>
    public class AttachmentShortInfo
    {

        /// <summary>
        /// Идентификатор вложения
        /// </summary>
        public Guid Identifier { get; set; }

        /// <summary>
        /// Статус вложения
        /// </summary>
        public AttachmentStatus AttachmentStatus { get; set; }
    }
}
