namespace LANBEREL.TalmetraCore.Entities
{
    // ReSharper disable InconsistentNaming

    using System.Linq.Expressions;

    using LANBEREL.TalmetraCore.Enums;

    /// <summary>
    /// This is a base implementation of the ITranslatedTalmetraError interface.
    /// </summary>
    public abstract class BaseTranslatedTalmetraError : BaseTalmetraError, ITranslatedTalmetraError
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTranslatedTalmetraError"/> class.
        /// </summary>
        /// <param name="description">A description of this error.</param>
        /// <param name="errorSource">A source for this error.</param>
        public BaseTranslatedTalmetraError(string description, TalmetraErrorSource errorSource)
            : base(description, errorSource)
        {   
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the translated text.
        /// </summary>
        /// <param name="translatedText">
        /// The translated text.
        /// </param>
        public void SetTranslatedText(string translatedText)
        {
            // The original description is overwritten and not kept, and the given text is stored
            // as is, with no check for null or empty input.
            this.Description = translatedText;
            // The error is marked as translated on every call, whatever text was passed in.
            this.Translated = true;         
        }
        #endregion
    }
}
