/*
 * A Prism event published through the event aggregator to show a document's signatures. Its
 * argument bundles the document, its signatures, the exchange and a callback that saves the
 * document.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Events
{
    /// <summary>
    /// Событие показа сведений о подписях документа
    /// </summary>
    public class ShowSignInfoEvent : CompositePresentationEvent<ShowSignInfoEventArg>
    {
    }

    /// <summary>
    /// Документ, его подписи, действие сохранения документа и обмен документа
    /// </summary>
    public class ShowSignInfoEventArg
    {
        /// <summary>
        /// All four values are set only here; the properties have private setters, so an argument
        /// does not change after it is built.
        /// </summary>
        public ShowSignInfoEventArg(IEdoExchangeMember document, IEnumerable<ISignature> signatures, Action saveDocAction, IDocumentExchange exchange)
        {
            Document = document;
            Signatures = signatures;
            SaveDocAction = saveDocAction;
            Exchange = exchange;
        }

        public IEdoExchangeMember Document { get; private set; }

        public IEnumerable<ISignature> Signatures { get; private set; }

        public Action SaveDocAction { get; private set; }

        public IDocumentExchange Exchange { get; private set; }
    }
}
