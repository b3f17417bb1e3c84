/*
 * Runs the configured checks against a document and collects their results. Both CheckRelationsFor
 * overloads follow the same path. Each derives a type key, asks the configuration whether any
 * entry matches that key and the document's version, then builds the checks and executes each on
 * the content. A check that throws does not stop the run: its exception message becomes an Error
 * result and the remaining checks still execute. Results follow the order of the checks.
 */
using LANBEREL.Pribevio.ControlRelationships.Configuration;
using LANBEREL.Pribevio.DAL.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.ControlRelationships.Checks;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pribevio.ControlRelationships.Services {
    public class ControlRelationsService : IControlRelationsService {
        private readonly IControlChecksConfiguration _config;

        public ControlRelationsService (IControlChecksConfiguration config) {
            _config = config;
        }

        public IEnumerable<IControlCheckResult> CheckRelationsFor (IDocument documentToCheck)
        {
            // The key comes from ToStringValue and must equal a DocumentType attribute exactly.
            string docType = documentToCheck.Type.ToStringValue();
            // When nothing is configured, an empty sequence is returned, not null.
            if (!_config.HasCheckFor(docType, documentToCheck.Version))
            {
                return Enumerable.Empty<IControlCheckResult>();
            }

            List<IControlCheckResult> results = new List<IControlCheckResult>();
            foreach (var checkObj in _config.GetDeclarationChecks(docType, documentToCheck.Version))
            {
                try
                {
                    // Only execution and collection are guarded. Exceptions from HasCheckFor or
                    // GetDeclarationChecks reach the caller.
                    results.AddRange(checkObj.Execute(documentToCheck.Content));
                }
                catch (Exception ex)
                {
                    results.Add(new ControlCheckResult()
                    {
                        CheckStatus = ControlCheckStatus.Error,
                        Description = ex.Message
                    });
                }
            }

            return results;
        }


        public IEnumerable<IControlCheckResult> CheckRelationsFor(IDisabiltySheet disabiltySheet)
        {
            // Disability sheets always use the enum member name, so their configuration entries
            // need DocumentType "ELN".
            string docType = FormType.ELN.ToString();
            if (!_config.HasCheckFor(docType, disabiltySheet.Version))
            {
                return Enumerable.Empty<IControlCheckResult>();
            }

            List<IControlCheckResult> results = new List<IControlCheckResult>();
            foreach (var checkObj in _config.GetDeclarationChecks(docType, disabiltySheet.Version))
            {
                try
                {
                    results.AddRange(checkObj.Execute(disabiltySheet.Content));
                }
                catch (Exception ex)
                {
                    // Error results here are plain ControlCheckResult objects and carry no
                    // ForEmployer flag.
                    results.Add(new ControlCheckResult()
                    {
                        CheckStatus = ControlCheckStatus.Error,
                        Description = ex.Message
                    });
                }
            }

            return results;
        }
    }
}
