/*
 * Holds one process-wide IVariableResources behind Instance, which stays null until Registrate
 * runs. Registrate may succeed only once; a second call throws.
 */
using System;
using LANBEREL.Repository;
using LANBEREL.WpfFormEngine.Properties;

namespace LANBEREL.WpfFormEngine.Resources
{
    class VariableResourcesAccessor
    {
        public IVariableResources VarRes { get; private set; }

        private VariableResourcesAccessor(IVariableResources varRes)
        {
            VarRes = varRes;
        }

        public static void Registrate(LANBEREL.Repository.IVariableResources varRes)
        {
            if (Instance != null)
                throw new Exception("VariableResources уже зарегестрирован");
            Instance = new VariableResourcesAccessor(varRes);
        }

        public static VariableResourcesAccessor Instance { get; private set; }

        public static uint MaxFormSize
        {
            get
            {
                // The setting is multiplied by 1024, e.g. a setting of 512 gives 524288. The
                // product is a uint.
                return Settings.Default.MaxFormSize*1024;
            }
        }
    }
}
