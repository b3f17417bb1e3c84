/*
 * Mutable payload for ShowAttachmentEvent that groups a document, its connection and a form name.
 * There is no constructor, so callers set each property themselves, and any left unset stay null.
 */
using System;
using System.CodeDom;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    internal class ShowAttachmentEventArg
    {
        public IDocument Document
        {
            get;
            set;
        }

        public IConnection Connection
        {
            get;
            set;
        }

        public String FormName
        {
            get; 
            set;
        }
    }
}
