/*
 * Applies worker parameters from an object-valued parameter catalog onto a control, which can be
 * any WPF DependencyObject.
 */
using System.Windows;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Ставить работников из словаря.
    /// </summary>
    public interface IWorkerDictionaryParamsSetter
    {
        void SetWorkerParams(DependencyObject control, IParamsCatalog<object> workerDictionaryParams);
    }
}
