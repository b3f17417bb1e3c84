/*
 * Builds the three kinds of ITalmetraError. Each method passes its arguments unchanged to one
 * concrete error constructor. The schematron validator calls GetSchematronTalmetraError once per
 * failed assertion.
 */
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using System.Collections.Generic;

namespace LANBEREL.TalmetraCore
{
    public class TalmetraEntitiesFactory : ITalmetraEntitiesFactory
    {
        public ITalmetraError GetCustomTalmetraError(string description)
        {
            return new CustomTalmetraError(description);
        }

        /// <summary>
        /// Tag paths and error type are optional. Callers that omit them get null and
        /// ValidationErrorType.None passed through as they are.
        /// </summary>
        public ITalmetraError GetXsdTalmetraError(int lineNumber, string description, IEnumerable<ITagPath> tagPathes = null, ValidationErrorType errorType = ValidationErrorType.None)
        {
            return new XsdTalmetraError(lineNumber, description, tagPathes, errorType);
        }

        public ITalmetraError GetSchematronTalmetraError(string description, string context, string targetTag)
        {
            return new SchematronTalmetraError(description, context, targetTag);
        }
    }
}
