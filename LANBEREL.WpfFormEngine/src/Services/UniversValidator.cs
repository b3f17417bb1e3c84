/*
 * Combines per-facet validators into one. A value is valid only if every item accepts it; items
 * are checked in sequence order and checking stops at the first failure, so an empty list accepts
 * everything. GetLength returns the display length fixed at construction.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.WpfFormEngine.XSD;

namespace LANBEREL.WpfFormEngine.Services
{
    public class UniversValidator : IVAlidator
    {
        int? _length;
        IEnumerable<IValidateItem> _validators;
        public UniversValidator(IEnumerable<IValidateItem> validators, int? length)
        {
            _validators = validators;
            _length = length;
        }


        public bool IsHasDecimalValidator
        {
            get
            {
                return _validators.Any(v => v is DecimalValidator);
            }
        }

        #region IVAlidator Members

        public bool Validate(string value)
        {
            return _validators.All(e => e.Validate(value));
        }


        public int? GetLength
        {
            get
            {
                return _length;
            }
        }

        #endregion
    }
}
