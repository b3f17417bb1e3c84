/*
 * Wraps a file on disk as an attachment: Name is the file name taken from the path, FullPath is
 * the path as given, and Content opens the file for reading on first access and keeps that stream
 * for later calls. Dispose releases the stream only if Content was ever read, and the finalizer
 * calls the same method.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Practices.ObjectBuilder2;

using LANBEREL.Repository;

namespace LANBEREL.Tax.Module.Views
{
    class FileInventoryAttachAdapter : IInventoryAttachAdapter
    {
        protected string _filePath;
        protected Stream _content;

        public FileInventoryAttachAdapter(string filePath)
        {
            _filePath = filePath;
            // Signs starts as an empty list that can be filled through the collection; the
            // property itself cannot be replaced from outside.
            Signs = new List<IInventoryAttachSignAdapter>();
        }

        ~FileInventoryAttachAdapter()
        {
            Dispose();
        }

        #region IInventoryAttachAdapter Members

        public string Name
        {
            get { return Path.GetFileName(_filePath); }
        }

        public Stream Content
        {
            get
            {
                if (_content == null)
                {
                    // Opening is deferred, so constructing the adapter does not touch the file; a
                    // missing or unreadable file raises its exception here.
                    _content = File.OpenRead(_filePath);
                }

                return _content;
            }
        }

        public string FullPath
        {
            get { return _filePath; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (null != _content)
            {
                _content.Dispose();
            }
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
