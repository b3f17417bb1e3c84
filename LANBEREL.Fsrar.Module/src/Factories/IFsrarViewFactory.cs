using LANBEREL.Fsrar.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Factories
{
    /// <summary>
    /// Фабрика представлений
    /// </summary>
    public interface IFsrarViewFactory
    {
        /// <summary>
        /// Возвращает результаты проверки документа ФЛК
        /// </summary>
        /// <returns>Результаты проверки документа ФЛК</returns>
        IView<IFsrarDocumentCheckViewModel> GetCheckView();
    }
}
