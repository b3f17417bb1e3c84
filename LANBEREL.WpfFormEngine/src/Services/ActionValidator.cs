/*
 * Wraps a value validator built from an XSD restriction so that a form control can be checked on
 * demand. The constructor parses the restriction string into an XElement and asks the supplied
 * fabric for an IVAlidator. Validate reads the control's current text through the getter delegate
 * and reports the result through the callback.
 */
using System;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.WpfFormEngine.Services
{
    public class ActionValidator : IExValidator
    {
        Func<string> _getProperty;
        Action<bool> _validateAction;
        IVAlidator _validator;

        public int? GetLength
        {
            get { return _validator.GetLength;}
        }

        /// <summary>
        /// Валидатор содержит DecimalValidator.
        /// </summary>
        public bool IsHasDecimalValidator
        {
            get { return _validator != null && _validator.IsHasDecimalValidator; }
        }

      
        /// <summary>
        /// Создает экземпляр класса ActionValidator.
        /// </summary>
        /// <param name="xsdEqual">Строка совпадающая по формату с xml-элементом xsd:restriction</param>
        /// <param name="getProperty">Функция получения значения контрола.</param>
        /// <param name="validateAction">Метод вызываемый при валидации.</param>
        public ActionValidator(string xsdEqual, Func<string> getProperty, Action<bool> validateAction, IValidateFabric fabric)
        {
            _getProperty = getProperty;
            _validateAction = validateAction;

            // XElement.Parse throws on a malformed xsdEqual, so a bad restriction string fails at
            // construction rather than at validation time.
            _validator = fabric.CreateValidator(XElement.Parse(xsdEqual));
        }


        public void Validate()
        {
            string property = _getProperty();

            // Null or empty text is reported as valid without consulting the validator, so this
            // class does not make a field required.
            if (!string.IsNullOrEmpty(property))
            {
                var result = _validator.Validate(property);

                _validateAction(result);
            }
            else
            {
                _validateAction(true);
            }
        }

        
    }
}
