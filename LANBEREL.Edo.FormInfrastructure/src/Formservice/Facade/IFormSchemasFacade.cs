/*
 * Facade contract that joins form listing and form detection with schema access, detection by KND
 * and version from a stream, and print-key lookup.
 */
using System.IO;
using System.Collections.Generic;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Services;

namespace LANBEREL.Edo.FormInfrastructure.Formservice.Facade
{
    /// <summary>
    /// интерфейс определяющий фасад по получению описания форм
    /// </summary>
    public interface IFormSchemasFacade : IGetFormsInfo, IFormDetectService
    {
        Stream GetXSD(IFormInfo info);
        IEnumerable<IXsdSchema> ResolveXsdSchemas(string schemaRersourceName);
        IFormInfo DetectForm(Stream file);
        /// <summary>
        /// The facade returns an empty string rather than null when nothing is found.
        /// </summary>
        string GetPDFPrintKeyByFormName(string formName);
    }
}
