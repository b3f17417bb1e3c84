/*
 * Attachment whose content stream is filled by the supplied callback, with the logger passed to
 * the base for diagnostics.
 */
namespace LANBEREL.Tax.DAL.Entities
{
    using System;
    using System.IO;
    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// Класс "Вложение", для CreateAttach
    /// /// </summary>
    public class ProxyAttachmentEntity : AbstractAttachment
    {
        public ProxyAttachmentEntity(Action<Stream> getContent, ILoggerFacade logger) : base(logger, getContent) { }
    }
}
