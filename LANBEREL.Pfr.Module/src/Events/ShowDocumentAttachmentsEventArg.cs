/*
 * Payload holding attachment documents, a view mode and a connection, all fixed by the constructor
 * through private setters. The collection reference is stored as passed, so later changes its
 * owner makes to the collection show through Attachments.
 */
using System.CodeDom;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    internal class ShowDocumentAttachmentsEventArg
    {
        public ShowDocumentAttachmentsEventArg(ICollection<IDocument> attachments, ViewMode viewMode, IConnection connection)
        {
            Attachments = attachments;
            ViewMode = viewMode;
            Connection = connection;
        }

        public ICollection<IDocument> Attachments
        {
            get; 
            private set;
        }

        public IConnection Connection
        {
            get;
            private set;
        }

        public ViewMode ViewMode
        {
            get;
            private set;
        }
    }
}
