/*
 * Validates an XML stream against a schema stream and returns the errors found.
 */
namespace LANBEREL.TalmetraCore
{
    using System.Collections.Generic;
    using LANBEREL.TalmetraCore.Entities;
    using System.IO;

    public interface IUschSchematronValidator
    {
        List<ITalmetraError> Validate(Stream xmlStream, Stream xsdStream);
    }
}
