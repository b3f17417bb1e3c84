/*
 * Collects the errors produced by validating a report and keeps an overall status that only
 * escalates as errors arrive. A mandatory error makes the result NotValid; a non-mandatory one
 * gives ValidWithWarnings unless the result is already NotValid. Results from several passes are
 * merged with AddRange, and names of failed controls are tracked in a separate list. The class
 * writes itself through IXmlSerializable as a "validation" root with a status attribute and one
 * "control" element per error. SerializeToXml returns that output as an XmlDocument.
 */
namespace Draveno.Cyrovel.Velbevo.Reports.Validation.Reports
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Draveno.Cyrovel.Velbevo.Reports.Templates;

    [System.Serializable]
    [XmlRoot("validation")]
    public class ReportValidationResult : IXmlSerializable
    {
        #region fields

        private List<ReportValidationError> _errors = new List<ReportValidationError>();

        private List<string> _failedControls = new List<string>();

        private readonly WsrtValidation _templateValidation;

        #endregion fields

        #region ctor
        /// <summary>
        /// Throws ArgumentNullException for a null or empty templateVersion; the status starts at
        /// Valid.
        /// </summary>
        public ReportValidationResult(WsrtValidation validation, string templateVersion)
        {
            if (string.IsNullOrEmpty(templateVersion))
            {
                throw new System.ArgumentNullException("templateVersion");
            }

            this.Status = ReportValidationStatus.Valid;
            this.TemplateVersion = templateVersion;
            this._templateValidation = validation;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it leaves Status at the enum's
        /// default value and TemplateVersion null.
        /// </summary>
        public ReportValidationResult()
        {
            this._templateValidation = WsrtValidation.Always;
        }

        #endregion ctor

        #region properties

        /// <summary>
        /// Returns the live internal list rather than a copy.
        /// </summary>
        public IEnumerable<ReportValidationError> Errors
        {
            get
            {
                return this._errors;
            }
        }

        public List<string> FailedControls
        {
            get
            {
                return this._failedControls;
            }
        }

        /// <summary>
        /// True when every error is a format error, including when there are no errors at all.
        /// </summary>
        public bool OnlyFormat
        {
            get
            {
                foreach (var error in this.Errors)
                {
                    if (!error.FormatError)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public string TemplateVersion { get; protected set; }

        public ReportValidationStatus Status { get; protected set; }
         
        public WsrtValidation TemplateValidation
        {
            get
            {
                return this._templateValidation;
            }
        }
        #endregion properties

        #region methods
        /// <summary>
        /// Status only moves upward here. A mandatory error always sets NotValid. A non-mandatory
        /// one sets ValidWithWarnings only while Status ranks below NotValid, so a NotValid result
        /// stays NotValid.
        /// </summary>
        public void AddValidationError(ReportValidationError error)
        {
            if (error == null)
            {
                throw new System.ArgumentNullException("error", "Не передана ошибка валидации контроля");
            }

            this._errors.Add(error);
            if (error.IsMandatory)
            {
                this.Status = ReportValidationStatus.NotValid;
            }
            else if (this.Status < ReportValidationStatus.NotValid)
            {
                this.Status = ReportValidationStatus.ValidWithWarnings;
            }
        }

        /// <summary>
        /// Appends the other result's errors and keeps the higher of the two statuses; the other
        /// result's failed controls are not copied.
        /// </summary>
        public void AddRange(ReportValidationResult from)
        {
            this._errors.AddRange(from._errors);
            if (from.Status > this.Status)
            {
                this.Status = from.Status;
            }
        }

        public void AddFailedControl(string controlNumber)
        {
            this._failedControls.Add(controlNumber);
        }

        /// <summary>
        /// Runs XmlSerializer on this object, which calls WriteXml, writes into memory and then
        /// loads the bytes into an XmlDocument.
        /// </summary>
        public XmlDocument SerializeToXml()
        {
            var serializer = new XmlSerializer(this.GetType());
            var result = new XmlDocument();
            using (MemoryStream stream = new MemoryStream())
            {
                // The writer must be disposed before the stream is rewound, because disposing
                // flushes its buffered output into the stream; loading earlier would read an
                // incomplete document.
                using (XmlWriter writer = XmlWriter.Create(stream))
                {
                    serializer.Serialize(writer, this);
                }
                
                stream.Seek(0, SeekOrigin.Begin);
                result.Load(stream);
            }

            return result;
        }

        #endregion methods

        #region interface

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Writes only the root's attribute and children; XmlSerializer has already opened the
        /// "validation" element named by XmlRoot.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("status", this.Status.ToString());

            foreach (var error in this.Errors)
            {
                writer.WriteStartElement("control");
                writer.WriteAttributeString("code", error.SourceName);
                // Mandatory errors are marked with a plus sign and others with a minus sign.
                writer.WriteAttributeString("isMandatory", error.IsMandatory ? "+" : "−");
                writer.WriteAttributeString("name", error.ErrorMessage);
                writer.WriteAttributeString("ruleClause", error.RuleClause);
                writer.WriteAttributeString("conditionClause", error.ConditionClause);
                writer.WriteAttributeString("periodClause", error.PeriodClause);
                writer.WriteAttributeString("section", error.Section.ToString());
                // ToString on a null nullable gives an empty string, so a missing row, left, right
                // or delta becomes an empty attribute.
                writer.WriteAttributeString("row", error.Row.ToString());
                // Specifics must be set, possibly to an empty array, because Enumerable.Select
                // throws on null. Values are joined with "/" and empty ones appear as "-", so "A",
                // "" and "B" give "A/-/B".
                writer.WriteAttributeString(
                    "specifics",
                    string.Join("/", 
                        System.Linq.Enumerable.ToArray<string>(
                            System.Linq.Enumerable.Select<SpecificData, string>(
                                error.Specifics, 
                                a => string.IsNullOrEmpty(a.Value) ? "-" : a.Value))));
                writer.WriteAttributeString("column", error.Column);
                writer.WriteAttributeString("left", error.Left.ToString());
                writer.WriteAttributeString("right", error.Right.ToString());
                writer.WriteAttributeString("delta", error.Delta.ToString());
                writer.WriteEndElement();
            }
        }

        #endregion

    }
}
