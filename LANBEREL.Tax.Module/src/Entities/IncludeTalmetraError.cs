/*
 * Wraps a validation error from an XSD check so it can be shown against an included form. Every
 * settable property reads from and writes to the wrapped error. The description getter prepends
 * the form's label, and the wrapper also carries the document it belongs to.
 */
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using System.Collections.Generic;

namespace LANBEREL.Tax.Module.Entities
{
    public class IncludeTalmetraError : IIncludeTalmetraError
    {
        private IXsdTalmetraError _talmetraError;
        private IFormInfo _formInfo;

        /// <summary>
        /// The IDocument argument becomes IncludeDocument, while the IFormInfo argument, despite
        /// its name, only supplies the label used in Description.
        /// </summary>
        public IncludeTalmetraError(IXsdTalmetraError talmetraError, IDocument document, IFormInfo includeDocument)
        {
            IncludeDocument = document;
            _talmetraError = talmetraError;
            _formInfo = includeDocument;
        }

        public IDocument IncludeDocument { get; }

        public TalmetraErrorSource TalmetraErrorSource
        {
            get => _talmetraError.TalmetraErrorSource;
            set => _talmetraError.TalmetraErrorSource = value;
        }

        /// <summary>
        /// The getter and setter are not symmetric. With Label "Form A" and an error description
        /// "x", the getter returns "Form A - x". Setting "y" stores "y" on the wrapped error, so
        /// the getter then returns "Form A - y", not "y".
        /// </summary>
        public string Description
        {
            get => _formInfo.Label + " - " + _talmetraError.Description;
            set => _talmetraError.Description = value;
        }

        /// <summary>
        /// Read-only here; the flag can only change through SetTranslatedText, which forwards to
        /// the wrapped error.
        /// </summary>
        public bool Translated => _talmetraError.Translated;

        public ValidationErrorType ErrorType
        {
            get => _talmetraError.ErrorType;
            set => _talmetraError.ErrorType = value;
        }

        public IEnumerable<ITagPath> TagPathes
        {
            get => _talmetraError.TagPathes;
            set => _talmetraError.TagPathes = value;
        }

        public int LineNumber
        {
            get => _talmetraError.LineNumber;
            set => _talmetraError.LineNumber = value;
        }

        public ITalmetraError Clone()
        {
            // The copy wraps its own copy of the error, so changing a property on one instance
            // leaves the other as it was.
            return new IncludeTalmetraError((IXsdTalmetraError)_talmetraError.Clone(), IncludeDocument, _formInfo);
        }

        public void SetTranslatedText(string translatedText)
        {
            _talmetraError.SetTranslatedText(translatedText);
        }
    }
}
