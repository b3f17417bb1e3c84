/*
 * Runs a control check written in C#. On each execution the stored class name is resolved to a
 * Type, an instance is obtained from the Unity container held by the base proxy, and the call is
 * delegated to that instance's Execute.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.ControlChecks
{
    /// <summary>
    /// Прокси проверки, написанной на C#: класс проверки находится по имени и создаётся контейнером.
    /// </summary>
    public class InCodeCheckProxy : BaseCheckProxy
    {
        /// <summary>
        /// Имя класса проверки.
        /// </summary>
        private readonly string _checkClassName;

        public InCodeCheckProxy(string checkClassName, IEnumerable<string> environmentTransformNames, IUnityContainer container)
            : base(environmentTransformNames, container)
        {
            _checkClassName = checkClassName;
        }

        protected override IEnumerable<ICameralCheckResult> InnerExecute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // Type.GetType returns null when the name cannot be resolved. That case becomes a
            // single error result rather than an exception.
            Type type = Type.GetType(_checkClassName);
            if (type == null)
                return ErrorResult("Тип проверки не найден в системе");

            // The `as` cast turns a resolved object that does not implement IDeclarationCheck into
            // null, which gets its own error message.
            var check = _container.Resolve(type) as IDeclarationCheck;
            if (check == null)
                return ErrorResult("Класс проверки не найден в системе");

            return check.Execute(env, document, relatedDocuments);
        }

        private static IEnumerable<ICameralCheckResult> ErrorResult(string errorMessage)
        {
            return new List<ICameralCheckResult> { new CameralCheckResult("-", ControlCheckStatus.Error, errorMessage) };
        }
    }
}
