/*
 * Extends the standard attachment adapter with the document and statement status the attachment
 * belongs to. It exposes them read-only, together with the document's creation date formatted for
 * display.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Расширение стандартного атача, обеспечивает доступ для файлов типа: PDF и XML.
    /// </summary>
    public class ResponseAttachmentAdapter : StandardAttachmentAdapter
    {
        readonly IDocument _document;
        readonly StatementStatus _status;

        public ResponseAttachmentAdapter(IAttachment attach, string attachName, ICommandCollection commands, IDocument document, StatementStatus status)
            : base(attach, attachName, commands)
        {
            _document = document;
            _status = status;
            // Seeded with the wrapped attachment; the list is settable so callers can replace it.
            AttachmentList = new List<IAttachment>() { attach };
        }

        public List<IAttachment> AttachmentList { get; set; }

        public IDocument Document => _document;

        public StatementStatus Status => _status;

        public string CreationDate
        {
            // Day, month and four-digit year separated by dots, followed by hours in 24-hour form
            // and minutes.
            get { return _document.CreationDate.ToString("dd.MM.yyyy HH:mm"); }
        }
    }
}
