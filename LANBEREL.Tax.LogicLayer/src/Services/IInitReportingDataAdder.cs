/*
 * Builds a reporting data adder from a function that supplies the objective data to insert.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IInitReportingDataAdder
    {
        IReportingDataAdder Init(Func<IEnumerable<IObjectiveReportingDataInfo>> getFuncObjectiveCollection);
    }
}
