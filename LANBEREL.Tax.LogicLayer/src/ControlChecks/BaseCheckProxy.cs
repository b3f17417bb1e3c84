using System.Collections.Generic;
using Microsoft.Practices.Unity;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.ControlChecks
{
    /// <summary>
    /// Основа проксей камеральных проверок: имена преобразователей окружения и контейнер
    /// приложения; саму проверку выполняет наследник.
    /// </summary>
    public abstract class BaseCheckProxy : IDeclarationCheck
    {
        /// <summary>
        /// Имена контроллеров из Transform.config.
        /// </summary>
        protected IEnumerable<string> _environmentTransformNames;

        /// <summary>
        /// Контейнер объектов приложения.
        /// </summary>
        protected IUnityContainer _container;

        protected BaseCheckProxy(IEnumerable<string> environmentTransformNames, IUnityContainer container)
        {
            _environmentTransformNames = environmentTransformNames;
            _container = container;
        }

        public IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            return InnerExecute(env, document, relatedDocuments);
        }

        /// <summary>
        /// Выполнить проверку.
        /// </summary>
        protected abstract IEnumerable<ICameralCheckResult> InnerExecute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments);
    }
}
