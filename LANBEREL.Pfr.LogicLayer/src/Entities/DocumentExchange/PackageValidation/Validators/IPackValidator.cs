/*
 * Returns whether the document infos form a valid package and gives any failure through the out
 * error.
 */
using System.Collections.Generic;

using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Validators
{
    public interface IPackValidator
    {
        bool Validate(IEnumerable<IDocumentInfo> files, out IncorrectPackException error);        
    }
}
