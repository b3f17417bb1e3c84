/*
 * Declares an empty internal class with no members or behavior.
 */
namespace LANBEREL.Pribevio.FormInfrastructure.Services
{
    class PribevioFormDetectService
    {
    }
}
