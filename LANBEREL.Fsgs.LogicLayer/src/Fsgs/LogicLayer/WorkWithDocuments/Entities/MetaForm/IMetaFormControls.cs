/*
 * An enumerable set of form controls, with lookup of one control by its unsigned numeric id.
 */
using LANBEREL.Infrastructure.DAL;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormControls : IEnumerable<IMetaFormControl>
    {
        new IMetaFormControl this[uint id] { get; }
    }
}
