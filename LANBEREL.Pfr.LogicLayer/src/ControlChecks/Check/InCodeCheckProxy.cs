using System;
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Unity;

namespace LANBEREL.Pfr.LogicLayer.ControlChecks.Check
{
    /// <summary>
    /// Прокси для выполнения проверки проверки, реализованной на языке C#
    /// </summary>
    internal class InCodeCheckProxy : BaseCheckProxy
    {
        /// <summary>
        /// Имя класса проверки
        /// </summary>
        private string _checkClassName;


        /// <summary>
        /// The class name is resolved only when Execute runs, so a wrong name shows up as an error
        /// result, not as a failure at construction.
        /// </summary>
        public InCodeCheckProxy(string checkClassName, IUnityContainer container)
            : base(container)
        {
            _checkClassName = checkClassName;
        }

        public override IEnumerable<IControlCheckResult> Execute(IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            //Получим тип, описываемый переферийного класса
            Type type = Type.GetType(_checkClassName);

            // Type.GetType returns null for a name it cannot resolve; that case becomes a single
            // Error result instead of an exception.
            if (type.IsNull())
            {
                return ConstructErrorResult("Тип проверки не найден в системе");
            }

            //Получаем экземпляр класса проверки
            IDocumentCheck check = _container.Resolve(type) as IDocumentCheck;

            // The container can build a type that does not implement IDocumentCheck; the "as" cast
            // then gives null, which is reported the same way.
            if(check.IsNull())
            {
                return ConstructErrorResult("Класс проверки не найден в системе");
            }

            //Выполняем проверку
            return check.Execute(document, relatedDocuments);
        }

        /// <summary>
        /// Сконструировать результат проверки по ошибке выполнения
        /// </summary>
        /// <param name="errorMessage">Сообщение об ошибке</param>
        /// <returns>Результат проверки</returns>
        private IEnumerable<IControlCheckResult> ConstructErrorResult(string errorMessage)
        {
            ControlCheckResult result = new ControlCheckResult();

            // No check actually ran, so a dash takes the place of the check description.
            result.CheckDescription = "-";
            result.CheckResultDescription = errorMessage;
            result.CheckStatus = ControlCheckStatus.Error;

            return new List<IControlCheckResult>() { result };
        }
    }
}
