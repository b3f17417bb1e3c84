/*
 * Runs a check class named by a type-name string. The name is looked up with Type.GetType, an
 * instance comes from the supplied resolve function, and that instance's results are returned. If
 * either lookup fails, the caller gets a single Error result instead of an exception.
 */
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
    internal class InCodeCheck : IDocumentCheck
    {
        public InCodeCheck(string checkClassName, Func<Type, object> resolveStrategy)
        {
            _checkClassName = checkClassName;
            _resolveStrategy = resolveStrategy;
        }

        private readonly string _checkClassName;
        private readonly Func<Type, object> _resolveStrategy;

        public IEnumerable<IControlCheckResult> Execute(Stream documentContent)
        {
            // Without an assembly-qualified name, Type.GetType searches only the calling assembly
            // and mscorlib, and it returns null when nothing matches.
            var checkType = Type.GetType(_checkClassName);

            if (checkType.IsNull())
            {
                var checkTypeNotFound = new ControlCheckResult
                                            {
                                                CheckStatus = ControlCheckStatus.Error,
                                                Description = "Тип проверки не найден в системе"
                                            };
                return new List<IControlCheckResult> {checkTypeNotFound};
            }

            // The 'as' cast turns a resolved object that does not implement IDocumentCheck into
            // null, so a wrong type is reported like a missing one.
            IDocumentCheck checkClass = _resolveStrategy(checkType) as IDocumentCheck;

            if (checkClass.IsNull())
            {
                var checkClassNotFound = new ControlCheckResult
                                             {
                                                 CheckStatus = ControlCheckStatus.Error,
                                                 Description = "Класс проверки не найден в системе"
                                             };
                return new List<IControlCheckResult> {checkClassNotFound};
            }

            // The stream is passed on unchanged, and this class neither reads nor disposes it.
            return checkClass.Execute(documentContent);
        }
    }
}
