/*
 * Checks a utf-8 confirmation request and reads its identifying values. Each getter starts from
 * the first OKVEDConfirmationRequest element anywhere in the document and walks down through its
 * systemInfo or insurerInfo children, reading again on every call. Validate combines the
 * registration number and year checks and appends messages to the caller's error list. The quarter
 * is fixed at "12".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LANBEREL.Pribevio.Repository.CommonTypes;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.SystemXMLExtensions;
using LANBEREL.Resources.Pribevio;


namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    internal sealed class ProactiveDocumentHandler
    {
        public IList<Exception> Errors { get; set; }

        private const string RequiredEncoding = "utf-8";
        private const string ROOT_ELEMENT_NAME = "OKVEDConfirmationRequest";
        private const string SYSTEMINFO_NAME = "systemInfo";
        private const string INSURERINFO_NAME = "insurerInfo";
        private const string VERSION = "specVersion";
        private const string REGNUM = "insurerRegNumber";
        private const string YEAR = "year";
        private XDocument _XMLdocument;


        internal ProactiveDocumentHandler(IList<Exception> listErrors, XDocument xml)
        {
            _XMLdocument = xml;
            Errors = listErrors;
        }

        /// <summary>
        /// Both checks always run, so one document can add two errors. A missing year element gives
        /// an empty string, which fails TryParse.
        /// </summary>
        public bool Validate()
        {
            var result = true;

            bool isCorrectRegNumber = new PribevioRegNumberFactory().CanParce(GetRegNum());
            if (!isCorrectRegNumber)
            {
                Errors.Add(
                    new Exception(
                        "Некорректный регистрационный номер ФСС"));
            }

            int Param;
            bool isCorrectYear = Int32.TryParse(GetYear(), out Param);
            if (!isCorrectYear)
            {
                Errors.Add(
                    new Exception(
                        "Указан некорректный год"));
            }
            
            return result && isCorrectRegNumber && isCorrectYear;
        }

        private bool ValidateDeclaration()
        {
            var result = false;
            var isValid = _XMLdocument.Declaration != null;

            if (!isValid)
            {
                Errors.Add(
                    new Exception(
                        Text.ValidationError_NoDeclaration));
            }

            if (isValid)
            {
                result = string.Equals(_XMLdocument.Declaration.Encoding, RequiredEncoding);
                if (!result)
                {
                    Errors.Add(
                        new Exception(
                            string.Format(
                                Text.ValidationError_InvalidEncoding,
                                _XMLdocument.Declaration.Encoding,
                                RequiredEncoding)));
                }
            }

            return isValid && result;
        }

        public string GetDocVersion()
        {
            decimal version;

            // Commas become dots before the invariant-culture parse, so "1,1" and "1.1" both give
            // 1.1, and a failed parse leaves version at 0. The First calls throw when the root or
            // the specVersion element is absent.
            decimal.TryParse(_XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == ROOT_ELEMENT_NAME).ElementsByLocalName(SYSTEMINFO_NAME).Elements().First(e => e.Name.LocalName == VERSION).Value.Replace(',', '.'), System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out version);

            // The result always has two decimals: 1.1 becomes "1.10", and a failed parse gives
            // "0.00".
            return version.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public string GetRegNum()
        {
            // A missing insurerRegNumber gives an empty string through GetElementValue, but a
            // missing root element makes First throw.
            var element = _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == ROOT_ELEMENT_NAME).ElementsByLocalName(INSURERINFO_NAME).Elements().FirstOrDefault(e => e.Name.LocalName == REGNUM);

            return GetElementValue(element);
        }

        public string GetYear()
        {
            XElement element = _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == ROOT_ELEMENT_NAME).ElementsByLocalName(INSURERINFO_NAME).Elements().FirstOrDefault(e => e.Name.LocalName == YEAR);

            return GetElementValue(element);
        }

        public string GetQuart()
        {
            return "12";
        }

        public IList<Exception> GetListErrors()
        {
            return this.Errors;
        }

        /// <summary>
        /// Turns a missing element into an empty string instead of null, so Validate can pass the
        /// result straight to its parsers.
        /// </summary>
        private string GetElementValue(XElement element)
        {
            string value = "";

            if (!element.IsNull())
            {
                return element.Value;
            }
            return value;
        }
    }
}
