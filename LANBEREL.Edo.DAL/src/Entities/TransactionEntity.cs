/*
 * One transaction within a document exchange: addressing, subject, dates, direction, status, type,
 * serial number and the documents it carries. Most members are explicit IDocExTransaction
 * implementations, visible only through that interface. CreationDate, Direction, Status and Type
 * are public and can also satisfy matching ITransactionInfo members.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class TransactionEntity : IDocExTransaction, ITransactionInfo
    {
        /// <summary>
        /// Starts empty, is filled only through AddDocument and is read through RelatedDocuments.
        /// </summary>
        protected List<IDocument> _documents;

        public TransactionEntity()
        {
            _documents = new List<IDocument>();
        }
        
        string IDocExTransaction.Identifier
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the live list, so a caller holding it also sees documents added later.
        /// </summary>
        IEnumerable<IDocument> IDocExTransaction.RelatedDocuments
        {
            get
            {
                return _documents;
            }
        }

        public DateTime CreationDate
        {
            get;
            set;
        }

        DateTime? IDocExTransaction.SendDate
        {
            get;
            set;
        }

        DateTime? IDocExTransaction.ReceiveDate
        {
            get;
            set;
        }

        String IDocExTransaction.Subject
        {
            get;
            set;
        }

        String IDocExTransaction.FromEmail
        {
            get;
            set;
        }

        String IDocExTransaction.ToEmail
        {
            get;
            set;
        }

        string IDocExTransaction.Warning
        {
            get;
            set;
        }

        public TransactionDirection Direction
        {
            get;
            set;
        }

        public TransactionStatus Status
        {
            get;
            set;
        }

        public TransactionType Type
        {
            get;
            set;
        }

        /// <summary>
        /// A byte, so values range from 0 to 255; DocumentExchangeEntity.AddTransaction sets it
        /// from its serialNumber argument.
        /// </summary>
        byte IDocExTransaction.SerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Appends without a duplicate check. DocumentBuilder.AssociateWithTransaction calls this
        /// to attach the document being built.
        /// </summary>
        void IDocExTransaction.AddDocument(IDocument document)
        {
            _documents.Add(document);
        }
        
        bool IDocExTransaction.IsSynchronized
        {
            get;
            set;
        }
    }
}
