/*
 * Holds a signature's name, stream and Guid identifier exactly as passed to the constructor, all
 * read-only from outside. Dispose, which the finalizer also calls, disposes the supplied stream,
 * so the adapter owns it once constructed.
 */
using System;
using System.IO;

using Microsoft.Practices.ObjectBuilder2;

using LANBEREL.Repository;


namespace LANBEREL.Tax.Module.Views
{
    class InMemoryInventoryAttachSignAdapter : IInventoryAttachSignAdapter
    {
        public InMemoryInventoryAttachSignAdapter(string name, Stream content, Guid identifier)
        {
            Name = name;
            Content = content;
            Identifier = identifier;
        }

        ~InMemoryInventoryAttachSignAdapter()
        {
            Dispose();
        }

        #region IInventoryAttachSignAdapter Members

        public string Name
        {
            get;
            private set;
        }

        public Stream Content
        {
            get;
            private set;
        }

        public Guid Identifier
        {
            get;
            private set;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // The stream is whatever the constructor received; it is never opened here, only
            // closed.
            Content.Dispose();
        }

        #endregion
    }
}
