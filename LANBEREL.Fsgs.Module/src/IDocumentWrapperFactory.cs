/*
 * Pairs a document with an open action that receives a function yielding the target region; the
 * factory builds such a wrapper from a document and its connection.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.Module
{
    public interface IDocumentWrapperFactory
    {
        IDocumentWrapper CreateAttachmentInfo(IDocument Document, IConnection connection);
    }
    public interface IDocumentWrapper
    {
        Action<Func<IRegion>> OpenAction { get; }
        IDocument Document { get; }
    }
}
