using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Views.EdoDocumentViewUtility;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Edo.Module.Events
{
    /// <summary>
    /// Событие показа документа в окне документа
    /// </summary>
    public class EdoShowDocumentEvent : CompositePresentationEvent<ShowDocumentEventArgs>
    {
    }

    /// <summary>
    /// Документ, режим его показа и, если нужно, способ сохранения и обмен документа
    /// </summary>
    public class ShowDocumentEventArgs
    {
        public IDocument Document { get; set; }

        public ViewMode ViewMode { get; set; }

        public DocumentSaveDelegate SaveDocumentFunction { get; set; }

        public IDocumentExchange Exchange { get; set; }
    }

    /// <summary>
    /// Событие показа документа обмена
    /// </summary>
    public class EdoShowExchangeDocumentEvent : CompositePresentationEvent<IDocument>
    {
    }

    /// <summary>
    /// Событие выбора документа в списке обменов
    /// </summary>
    public class EdoDocumentSelectedEvent : CompositePresentationEvent<IDocument>
    {
    }
}
