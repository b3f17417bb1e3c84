using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.TalmetraCore.Enums;

namespace LANBEREL.TalmetraTranslation
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://vendor.example/ErrorMessageTemplates.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("ErrorMessages", Namespace = "http://vendor.example/ErrorMessageTemplates.xsd", IsNullable = false)]
    public class ErrorMessagesType
    {

        private List<ErrorMessagesTypeErrorMessage> _errorMessages;

        public ErrorMessagesType()
        {
            _errorMessages = new List<ErrorMessagesTypeErrorMessage>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage")]
        public List<ErrorMessagesTypeErrorMessage> ErrorMessages
        {
            get
            {
                return _errorMessages;
            }
            set
            {
                _errorMessages = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://vendor.example/ErrorMessageTemplates.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ErrorMessagesTypeErrorMessage
    {

        private string _messageText;

        private ValidationErrorType _validationErrorType;

        /// <remarks/>
        public string MessageText
        {
            get
            {
                return _messageText;
            }
            set
            {
                _messageText = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ValidationErrorType ValidationErrorType
        {
            get
            {
                return _validationErrorType;
            }
            set
            {
                _validationErrorType = value;
            }
        }
    }
}
