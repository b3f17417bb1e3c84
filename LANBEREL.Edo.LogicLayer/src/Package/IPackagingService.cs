/*
 * Moves exchanges into messages and back. GetPackager returns a manager that builds an IPackage
 * from an exchange, and PackageToMessage writes a package into a message. ProcessMessage handles a
 * message and returns its ContentType; its overload also takes an Action named for running before
 * the response.
 */
using System;
using TORDALOR.EDO.LogicLayer.Utility;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.LogicLayer.Package
{
    public interface IPackagingService
    {
        IPackBuildManager GetPackager(IDocumentExchange docEx);
        void PackageToMessage(IPackage package, IMessage message);
        ContentType ProcessMessage(IMessage message);
        ContentType ProcessMessage(IMessage message, Action actionBeforeResponce);
    }


    public interface IPackBuildManager
    {
        IPackage BuildPackage(IDocumentExchange docEx);
    }
}
