/*
 * Prism event for viewing a document as XML. The argument holds the view mode, the raw document
 * bytes and a callback that writes the document to a stream.
 */
using System;
using System.IO;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Fsrar.Module.Events
{
    class FsrarXmlViewDocumentEvent : CompositePresentationEvent<FsrarXmlViewDocumentEventArg>
    { }

    class FsrarXmlViewDocumentEventArg
    {
        private readonly ViewMode _viewMode;
        private readonly byte[] _documentContent;
        /// <summary>
        /// The subscriber calls this with a stream to save the document.
        /// </summary>
        private readonly Action<Stream> _saveAction;

        public FsrarXmlViewDocumentEventArg(
            ViewMode viewMode,
            byte[] documentContent,
            Action<Stream> saveAction)
        {
            _viewMode = viewMode;
            // The array reference is kept as passed, so later changes the publisher makes to it
            // are visible here.
            _documentContent = documentContent;
            _saveAction = saveAction;
        }

        public ViewMode ViewMode
        {
            get { return _viewMode; }
        }

        public byte[] DocumentContent
        {
            get { return _documentContent; }
        }

        public Action<Stream> SaveAction
        {
            get { return _saveAction; }
        }
    }
}
