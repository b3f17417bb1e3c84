/*
 * Payload for ViewLetterEvent holding view mode, exchange and connection, each set once by the
 * constructor through private setters. It has the same shape as ViewExchangeEventArgs without the
 * open document and form info.
 */
using System.CodeDom;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL.Entities;


namespace LANBEREL.Pfr.Module.Events
{
    internal class ViewLetterEventArgs 
    {
        public ViewLetterEventArgs(ViewMode viewMode, IDocumentExchange exchange, IConnection connection)
        {
            ViewMode = viewMode;
            Exchange = exchange;
            Connection = connection;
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
