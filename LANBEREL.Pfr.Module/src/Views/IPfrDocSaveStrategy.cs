/*
 * Declares a strategy that saves a document together with its include documents and attachments.
 * It also declares a factory that returns the strategy for a given connection and ViewMode.
 */
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrDocSaveStrategy
    {
        /// <summary>
        /// The document's current content arrives as raw bytes, together with an
        /// ITransform&lt;byte[]&gt; that works on byte arrays.
        /// </summary>
        void SaveDocumentWithIncludes(IDocument document, 
                                      byte[] actualDocumentContent,
                                      ITransform<byte[]> transform,
                                      IEnumerable<IDocument> includeDocuemnts,
                                      IEnumerable<IDocument> attachments);
    }

    public interface IPfrDocSaveStrategyFactory
    {
        IPfrDocSaveStrategy GetStrategy(IConnection connection, ViewMode mode);
    }
}
