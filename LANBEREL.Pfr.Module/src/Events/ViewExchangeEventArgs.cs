/*
 * Payload for the exchange view events: view mode, exchange, a document to open within the
 * exchange, connection and form info. Every value comes from the single constructor and cannot be
 * changed afterwards through this class.
 */
using System.CodeDom;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;

namespace LANBEREL.Pfr.Module.Events
{
    internal class ViewExchangeEventArgs
    {
        /// <summary>
        /// No argument is checked, so any reference property can hold null.
        /// </summary>
        public ViewExchangeEventArgs(ViewMode viewMode, IDocumentExchange exchange, IDocument includeOpenDocument, IConnection connection, IPfrFormInfo formInfo)
        {
            ViewMode = viewMode;
            Exchange = exchange;
            Connection = connection;
            IncludeOpenDocument = includeOpenDocument;
            FormInfo = formInfo;
        }

        public IPfrFormInfo FormInfo
        {
            get; 
            private set;
        }

        /// <summary>
        /// The document to open inside the exchange; nothing in this class requires it to be set.
        /// </summary>
        public IDocument IncludeOpenDocument
        {
            get;
            private set;
        }

        public ViewMode ViewMode
        {
            get;
            private set;
        }

        public IDocumentExchange Exchange
        {
            get; 
            private set;
        }

        public IConnection Connection
        {
            get;
            private set;
        }
    }
}
