/*
 * Pairs a document info with an action that takes a function supplying the target region.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities;

namespace LANBEREL.Pfr.Module
{
    public interface IDocumentInfoWrapper
    {
        IDocumentInfo DocumentInfo { get; }
        Action<Func<IRegion>> OpenAction { get; }
    }
}
