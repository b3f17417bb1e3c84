/*
 * Mutable payload for the transaction-view events, derived from EventArgs. It groups a
 * transaction, exchange, connection, document, form info and form name. With no constructor, every
 * property starts null until a caller sets it.
 */
using System;
using System.CodeDom;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    ///     Информация о событии На просмотр
    /// </summary>
    public class ViewTransactionEvenArgs : EventArgs
    {
        public ITransaction Transaction
        {
            get;
            set;
        }

        public IDocumentExchange Exchange
        {
            get;
            set;
        }

        public IConnection Connection
        {
            get;
            set;
        }

        public IDocument Document
        {
            get;
            set;
        }

        public IPfrFormInfo Form
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here keeps FormName consistent with Form; each is set independently.
        /// </summary>
        public String FormName
        {
            get;
            set;
        }
    }
}
