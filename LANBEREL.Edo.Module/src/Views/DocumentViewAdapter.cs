using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Адаптер для показа документов по точке входа
    /// </summary>
    public class DocumentViewAdapter : BaseDocumentAdapter
    {
        private bool _clarificationWasRequired;

        /// <summary>
        /// Создание адаптера
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="clarificationWasRequired">Содержит значение, указывающее, что документ требует сопроводительного письма.</param>
        public DocumentViewAdapter(IDocument doc, bool clarificationWasRequired):base(doc)
        {
            // The document is kept with its specific type next to the base AdaptedItem. The
            // clarification flag comes from the caller and is not derived from the document.
            AdaptedDoc = doc;
            _clarificationWasRequired = clarificationWasRequired;
        }

        /// <summary>
        /// Документ
        /// </summary>
        public IDocument AdaptedDoc { get; private set; }

        /// <summary>
        /// Содержит значение, указывающее, что документ требует сопроводительного письма.
        /// </summary>
        public bool ClarificationWasRequired
        {
            get
            {
                return _clarificationWasRequired;
            }
        }
    }
}
