/*
 * Runs the in-code checks that the embedded control-check map lists for a document. The
 * constructor loads the map once, and both HasCheckFor and Check find entries by the document's
 * type string and by its version text with commas turned into dots. Check gives each class name
 * listed under the matching entries, together with the container, to a new InCodeCheckProxy and
 * joins all the results into one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ControlChecks;
using LANBEREL.Pfr.LogicLayer.ControlChecks.Check;
using LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.ControlChecks
{
    public class PfrDocumentCheckService : IPfrDocumentCheckService
    {
        private ControlChecksInfoXml _checksInfoXml;
        private IUnityContainer _container;

        public PfrDocumentCheckService(IUnityContainer container)
        {
            _container = container;
            _checksInfoXml = ControlChecksInfoXml.Load();
        }

        public bool HasCheckFor(IDocument document)
        {
            var docTypeString = document.DocumentType.ToStringValue();
            // Example: a version whose text is "1,5" under a comma-decimal culture becomes "1.5",
            // which is the form the map's Version attribute must use.
            var docVersionString = document.Version.ToString().Replace(",", ".");
            return _checksInfoXml.ControlChecks.Any(c => c.DocumentType == docTypeString && c.Version == docVersionString);
        }

        public IEnumerable<IControlCheckResult> Check(IDocument document)
        {
            return Check(document, new List<IDocument>());
        }

        public IEnumerable<IControlCheckResult> Check(IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // When IsNull reports true, no check runs and an empty sequence is returned.
            if (document.IsNull())
                return Enumerable.Empty<IControlCheckResult>();

            var docTypeString = document.DocumentType.ToStringValue();
            var docVersionString = document.Version.ToString().Replace(",", ".");

            var declCheckCollection = _checksInfoXml.ControlChecks.Where(c => c.DocumentType == docTypeString && c.Version == docVersionString);

            var checkResults = new List<IControlCheckResult>();

            // Every matching map entry contributes, so two entries for the same type and version
            // run both sets of checks, in map order.
            foreach (var check in declCheckCollection.SelectMany(i => i.InCodeChecks))
            {
                var checkProxy = new InCodeCheckProxy(check.CheckClassName, _container);
                var codeChecksResults = checkProxy.Execute(document, relatedDocuments);
                checkResults.AddRange(codeChecksResults);
            }

            return checkResults;
        }
    }
}
