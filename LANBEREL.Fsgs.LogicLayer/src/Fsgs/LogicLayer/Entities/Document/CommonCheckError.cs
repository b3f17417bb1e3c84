/*
 * Wraps a plain error text as a control check result. The text becomes Description, the check type
 * is fixed to Required, the result type to Error and CheckResultDescription to an empty string, so
 * no metaform control is needed.
 */
namespace LANBEREL.Fsgs.LogicLayer.Entities.Document
{
    using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

    public class CommonCheckError : IControlCheckResult
    {
        public CommonCheckError(string errorText)
        {
            Description = errorText;
        }

        public string Description
        { get; }

        public ArithLogicControlType Type
        {
            get { return ArithLogicControlType.Required; }
        }

        public ControlCheckResultType CheckResultType
        {
            get { return ControlCheckResultType.Error; }
        }

        public string CheckResultDescription
        {
            get { return string.Empty; }
        }
    }
}
