/*
 * Extends the standard attachment adapter with a list of attachments, seeded with the wrapped one,
 * and lookups that return the first PDF or XML file in that list by file extension.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Расширение стандартного атача, обеспечивает доступ для файлов типа: PDF и XML.
    /// </summary>
    public class ClarificationAttachmentAdapter : StandardAttachmentAdapter
    {
        #region Constants

        private const string _xmlExtension = ".xml";
        private const string _pdfExtension = ".pdf";

        #endregion Constants

        public ClarificationAttachmentAdapter(IAttachment attach, string attachName, ICommandCollection commands, string creationDate, string docNum)
            : base(attach, attachName, commands, creationDate, docNum)
        {
            // Starts with only the wrapped attachment; the public setter lets callers supply more
            // files.
            AttachmentList = new List<IAttachment>() { attach };
        }

        public List<IAttachment> AttachmentList { get; set; }

        /// <summary>
        /// Получить PDF файл.
        /// </summary>
        public IAttachment GetPdfAttachment()
        {
            // The extension is compared after ToLower, so "Report.PDF" matches. When no file
            // matches, the result is null.
            return AttachmentList.FirstOrDefault(a => Path.GetExtension(a.OriginalName).ToLower() == _pdfExtension);
        }

        /// <summary>
        /// Получить XML файл.
        /// </summary>
        public IAttachment GetXmlAttachment()
        {
            return AttachmentList.FirstOrDefault(a => Path.GetExtension(a.OriginalName).ToLower() == _xmlExtension);
        }
    }
}
