/*
 * Wraps a file on disk as a signature attachment tied to a Guid identifier. Name is the file name
 * part of the path, and Content opens the file for reading on first access, returning the same
 * stream afterwards. Dispose, also called from the finalizer, closes that stream only when it was
 * opened.
 */
using System;
using System.IO;

using Microsoft.Practices.ObjectBuilder2;

using LANBEREL.Repository;

namespace LANBEREL.Tax.Module.Views
{
    class FileInventoryAttachSignAdapter : IInventoryAttachSignAdapter
    {
        protected string _filePath;
        protected Stream _content;

        public FileInventoryAttachSignAdapter(string filePath, Guid identifier)
        {
            this._filePath = filePath;
            this.Identifier = identifier;
        }

        ~FileInventoryAttachSignAdapter()
        {
            Dispose();
        }

        #region IInventoryAttachSignAdapter Members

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
                    // Because opening waits for the first read, an unused signature never holds a
                    // file handle.
                    _content = File.OpenRead(_filePath);
                }

                return _content;
            }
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
            if (null != _content)
            {
                _content.Dispose();
            }
        }

        #endregion
    }
}
