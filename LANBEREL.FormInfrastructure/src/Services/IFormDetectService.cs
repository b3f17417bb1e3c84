/*
 * Declares a contract for reading an XML stream and returning a form name.
 */
namespace LANBEREL.FormInfrastructure.Services
{
    using System.IO;

    public interface IFormDetectService
    {
        string GetFormName(Stream xml);
    }
}
