/*
 * Pairs a signer code with its description; ToString returns the description, so formatting the
 * object as text shows the description rather than the code.
 */
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public class SignerData
    {
        string _code;
        string _description;

        public SignerData(string code, string description)
        {
            _code = code;
            _description = description;
        }

        /// <summary>Код</summary>
        public string Code { get { return _code; } set { _code = value; } }
        /// <summary>Описание</summary>
        public string Description { get { return _description; } set { _description = value; } }

        public override string ToString()
        {
            return _description;
        }
    }
}
