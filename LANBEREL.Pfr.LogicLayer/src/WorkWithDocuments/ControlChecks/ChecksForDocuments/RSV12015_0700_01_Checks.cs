/*
 * Runs the in-code checks for one document kind after first converting the document to its object
 * form through the representation factory. The only check made is that the factory returns an
 * IRSV12015_0700_01. Anything else, including null, produces a single Error result and ends the
 * method.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ControlChecks.Check;
using LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult;
using LANBEREL.Repository;
using LANBEREL.Pfr.LogicLayer.DocumentObjectRepresentation;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments.DocumentObjectRepresentation;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments.ControlChecks.ChecksForDocuments
{
    /// <summary>
    /// Класс, содержащий проверки в коде для документа РСВ-1
    /// </summary>
    public class RSV12015_0700_01_Checks : IDocumentCheck
    {
        /// <summary>
        /// Set once by the constructor and used by Execute to turn the stored document into the
        /// object form that the checks read.
        /// </summary>
        private IDocToObjRepresentationFactory _representationFactory;
     
        public RSV12015_0700_01_Checks(IDocToObjRepresentationFactory representationFactory)
        {
            _representationFactory = representationFactory;
        }

        /// <summary>
        /// Метод выполняет проверки относящиеся к документу РСВ-1
        /// </summary>
        public IEnumerable<IControlCheckResult> Execute(IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            List<IControlCheckResult> results = new List<IControlCheckResult>();

            //Проверяем тип представления объекта
            var doc = _representationFactory.GetObjectRepresentationFor(document) as IRSV12015_0700_01;
            // The method returns at once here, so nothing further runs on a representation of the
            // wrong type. When the cast succeeds, the list is returned with nothing added.
            if (doc == null)
            {
                ControlCheckResult result = new ControlCheckResult
                {
                    CheckDescription = "-",
                    CheckResultDescription = "Объектное представление документа имеет неверный тип.",
                    CheckStatus = ControlCheckStatus.Error
                };
                results.Add(result);
                return results;
            }

            return results;
        }
    }
}
