using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.DocumentValidation;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Проверка документа во время заполнения формы: все проверки документа перед отправкой, кроме
    /// проверок подписанта (он выбирается при подписании).
    /// </summary>
    public class TaxDocumentEveryValidationHandlerService
    {
        private readonly IDocumentBusinessValidatorFactory _validatorsFactory;

        public TaxDocumentEveryValidationHandlerService(IDocumentBusinessValidatorFactory validatorsFactory)
        {
            _validatorsFactory = validatorsFactory;
        }

        /// <summary>
        /// Все проверки выполняются, найденные ошибки собираются в одном результате. Направление
        /// документа проверки берут из самого документа.
        /// </summary>
        public ValidationResultCollection DoValidation(IConnection connection, IDocument document, ITaxRoute route)
        {
            var validators = new[]
            {
                _validatorsFactory.GetFileSizeValidator(),
                _validatorsFactory.GetTaxCodeValidator(),
                _validatorsFactory.GetDuplicateValidator(connection),
                _validatorsFactory.GetPeriodValidator(),
                _validatorsFactory.GetDuplicateAttachmentsValidator()
            };

            var documentToCheck = new DocumentWithSign(document, null);
            var result = DocumentValidateResult.CreateCorrectResult();
            foreach (var validator in validators)
            {
                result = result.Union(validator.Validate(documentToCheck));
            }

            return new ValidationResultCollection(result.Errors);
        }
    }

    /// <summary>
    /// Итог проверки документа: найденные ошибки (пусто, если документ прошел проверку).
    /// </summary>
    public class ValidationResultCollection
    {
        public ValidationResultCollection(IEnumerable<string> errors)
        {
            Errors = errors.ToList();
        }

        public IList<string> Errors { get; private set; }
    }
}
