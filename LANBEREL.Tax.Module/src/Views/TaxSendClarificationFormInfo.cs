namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Form offered in the clarification dialog; only declarations have reporting periods.
    /// </summary>
    public class TaxSendClarificationFormInfo
    {
        public TaxSendClarificationFormInfo(string knd, string label, bool isDeclaration)
        {
            Knd = knd;
            Label = label;
            IsDeclaration = isDeclaration;
        }

        public string Knd { get; private set; }

        public string Label { get; private set; }

        public bool IsDeclaration { get; private set; }

        public override string ToString()
        {
            return Label;
        }
    }
}
