using LANBEREL.Fsrar.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using TORDALOR.Utility.Misc;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Factories
{
    /// <summary>
    /// Фабрика представлений дерева навигации
    /// </summary>
    internal interface IFsrarTreeViewFactory
    {
        /// <summary>
        /// Создает представление дерева навигации
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns>Результат выполнения</returns>
        FsrarTreeView Create(ICompany company);
    }
}
