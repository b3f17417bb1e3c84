/*
 * Connection import activity contract that adds a settable list of PfrConnectionParams named
 * PfrParamsList.
 */
using System.Collections.Generic;

using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.LogicLayer.Entities;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface IPfrConnectionImportActivity : IConnectionImportActivity
    {
        IList<PfrConnectionParams> PfrParamsList { get; set; }        
    }
}
