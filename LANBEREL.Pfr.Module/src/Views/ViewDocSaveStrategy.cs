using System.Collections.Generic;
using LANBEREL.InfoServiceProxy;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Used for read-only viewing: saving must leave the stored file and document content
    /// unchanged.
    /// </summary>
    public sealed class ViewDocSaveStrategy: BaseDocSaveStrategy
    {
        /// <summary>
        /// Passes no check, info or parsing services, since none of the overrides here use them.
        /// </summary>
        public ViewDocSaveStrategy()
            : base(null, null, null)
        {
        }

        protected override void InternalSave(IDocument document, IEnumerable<IDocument> includeDocuemnts, IEnumerable<IDocument> attachments)
        {
            // ничего не делаем, сделан для того, чтобы выполнить спецификацию, что мы не должны изменять файл
        }


        protected override void UpdateDocumentContent(IDocument document, byte[] actualDocumentContent)
        {
            // ничего не делаем, сделан для того, чтобы выполнить спецификацию, что мы не должны изменять файл
        }

        protected override void UpdateDocumentContent(IDocument document, byte[] actualDocumentContent, ITransform<byte[]> transform)
        {
            // ничего не делаем, сделан для того, чтобы выполнить спецификацию, что мы не должны изменять
        }
    }
}
