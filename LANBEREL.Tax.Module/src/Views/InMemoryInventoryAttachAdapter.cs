/*
 * Presents a caller-supplied name and stream as an attachment, with a Signs collection that starts
 * empty. The stream is returned exactly as given, without being copied or rewound, and Dispose
 * disposes it, so the adapter owns that stream once constructed.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Practices.ObjectBuilder2;

using LANBEREL.Repository;

namespace LANBEREL.Tax.Module.Views
{
    class InMemoryInventoryAttachAdapter : IInventoryAttachAdapter
    {
        protected string _name;
        protected Stream _content;

        public InMemoryInventoryAttachAdapter(string name, Stream content)
        {
            _name = name;
            _content = content;
            Signs = new List<IInventoryAttachSignAdapter>();
        }

        ~InMemoryInventoryAttachAdapter()
        {
            Dispose();
        }

        #region IInventoryAttachAdapter Members

        public string Name
        {
            get { return _name; }
        }

        public Stream Content
        {
            get { return _content; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // This assumes a stream was passed to the constructor; with a null one, this call
            // throws NullReferenceException.
            _content.Dispose();
        }

        #endregion

        #region IInventoryAttachAdapter Members


        public System.Collections.Generic.ICollection<IInventoryAttachSignAdapter> Signs
        {
            get;
            private set;
        }

        #endregion
    }
}
