/*
 * Builds ready exchanges of three kinds by running one fixed builder chain: create the exchange on
 * the connection, add the first transaction, attach the document, add attributes, then Done to
 * take the result. Each method then sets the exchange's Description itself. The accountant and
 * statistical exchanges both use ExchangeType.Report and differ only in the AccountantReport
 * attribute.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    /// <summary>
    /// Chains the builder steps for each supported exchange kind. The builder is shared, so calls
    /// must not overlap.
    /// </summary>
    public class ExchangeCreationManager : IExchangeCreationManager
    {
        protected IExchangeBuilder _builder;

        public ExchangeCreationManager(IExchangeBuilder builder)
        {
            _builder = builder;
        }

        #region IExchangeCreationManager Members

        public IDocumentExchange CreateLetterExchange(IConnection connection, IDocument document, string subject,
                                                      string category, string responceTo)
        {
            // The three letter attributes are passed on as given, with no check here for null or
            // empty values.
            var letter = _builder.CreateNewExchange(ExchangeType.RespondentLetter, connection)
                .AddFirstTransaction()
                .AddDocsToFirstTransaction(document)
                .AddExchangeAttribute(AttributeType.LetterCategory, category)
                .AddExchangeAttribute(AttributeType.LetterSubject, subject)
                .AddExchangeAttribute(AttributeType.LetterResponseTo, responceTo)
                .Done();

            // Letters take their description from the resource text, not from the document.
            letter.Description = Text.DocumentType_Letter;

            return letter;
        }

        public IDocumentExchange CreateAccountantExchange(IConnection connection, IDocument document)
        {
            // true.ToString() stores the attribute value as "True".
            var accountant = _builder.CreateNewExchange(ExchangeType.Report, connection)
                .AddFirstTransaction()
                .AddDocsToFirstTransaction(document)
                .AddExchangeAttribute(AttributeType.AccountantReport, true.ToString())
                .Done();

            // The document must be non-null here, since its Description is read directly.
            accountant.Description = document.Description;

            return accountant;
        }

        /// <summary>
        /// Without the AccountantReport attribute, this exchange is built exactly like the
        /// accountant one.
        /// </summary>
        public IDocumentExchange CreateStatisticalExchange(IConnection connection, IDocument document)
        {
            // Uses the AccountantInformation type, so its first transaction comes from the same
            // configuration entry as the accountant exchange, but without the control-mark
            // attribute.
            var statistical = _builder.CreateNewExchange(ExchangeType.Report, connection)
                .AddFirstTransaction()
                .AddDocsToFirstTransaction(document)
                .Done();

            statistical.Description = document.Description;

            return statistical;
        }

        #endregion
    }
}
