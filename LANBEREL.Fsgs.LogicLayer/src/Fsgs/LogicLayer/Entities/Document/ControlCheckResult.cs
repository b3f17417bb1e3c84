/*
 * Adapts the outcome of checking one metaform control to IControlCheckResult. The result type and
 * error text are stored as given, while the description and check type are read from the control
 * on every access.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Document
{
    public class ControlCheckResult : IControlCheckResult
    {
        private string _errorDescription;
        private ControlCheckResultType _checkResultType;
        private IMetaFormControl _ratio;

        public ControlCheckResult(ControlCheckResultType CheckResultType, string ErrorDescription, IMetaFormControl ratio)
        {
            _checkResultType = CheckResultType;
            _errorDescription = ErrorDescription;
            _ratio = ratio;
        }

        #region IControlCheckResult Members

        /// <summary>
        /// Returns the control's Name, not the error text; the error text comes out through
        /// CheckResultDescription. A null control makes this property and Type throw.
        /// </summary>
        public string Description
        {
            get { return _ratio.Name; }
        }


        public ArithLogicControlType Type
        {
            get { return _ratio.Type; }
        }

        public ControlCheckResultType CheckResultType
        {
            get { return _checkResultType; }
        }

        public string CheckResultDescription
        {
            get { return _errorDescription; }
        }

        #endregion
    }
}
