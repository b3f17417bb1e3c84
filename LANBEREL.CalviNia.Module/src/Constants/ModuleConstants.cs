/*
 * Holds one module-wide constant, DocumentInListHeight, fixed at 60.0.
 */
namespace LANBEREL.CalviNia.Module.Constants
{
    internal class ModuleConstants
    {
        #region Constants

        public const double DocumentInListHeight = 60.0;

        #endregion
    }
}
