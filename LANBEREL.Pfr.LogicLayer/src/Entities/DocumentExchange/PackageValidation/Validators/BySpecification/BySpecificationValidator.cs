/*
 * Runs one composite specification over a package and turns any thrown exception into a false
 * result plus optional error reporting.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Validators.BySpecification
{
    public class BySpecificationValidator : IPackValidator
    {
        public BySpecificationValidator(ISpecification<IEnumerable<IDocumentInfo>> specification, Action<string> errorHandler)
        {
            Specification = specification;
            ErrorHandler = errorHandler;
        }
        public ISpecification<IEnumerable<IDocumentInfo>> Specification { get; private set; }
        public Action<string> ErrorHandler { get; set; }

        /// <summary>
        /// An IncorrectPackException goes to ErrorHandler only when IsShow is set, and it is
        /// returned through error. Any other exception always goes to ErrorHandler but leaves error
        /// null. Either way the result is false, and ErrorHandler must be non-null once an
        /// exception is caught.
        /// </summary>
        public bool Validate(IEnumerable<IDocumentInfo> files, out IncorrectPackException error)
        {
            error = null;
            try
            {
                return Specification.IsSatisfiedBy(files);
            }
            catch(IncorrectPackException ex)
            {
                if(ex.IsShow)
                {
                    ErrorHandler.Invoke(ex.Message);
                }
                error = ex;
                return false;
            }
            catch(Exception ex)
            {
                ErrorHandler.Invoke(ex.Message);
                return false;
            }
        }
    }
}
