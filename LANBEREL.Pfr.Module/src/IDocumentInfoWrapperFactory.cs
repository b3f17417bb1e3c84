/*
 * Declares a factory that builds an IDocumentInfoWrapper from a document info and the connection
 * it belongs to. The wrapper holds that document plus an action taking a region supplier.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.Module.Views;

namespace LANBEREL.Pfr.Module
{
    public interface IDocumentInfoWrapperFactory
    {
        IDocumentInfoWrapper CreateAttachmentInfo(IDocumentInfo documentInfo, IConnection connection);

    }
}
