/*
 * Validates a request document by reading the insurer registration number and reporting year, and
 * adds each fault to an error list supplied by the caller. Validate calls GetRegNum and GetYear.
 * Each getter searches the whole document for the first element with the root's local name, and
 * First throws if there is none. GetDocVersion formats specVersion from systemInfo with two
 * decimals, while GetQuart returns a fixed value. The constructor sets the only state: the
 * document and the error list.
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
    /// <summary>
    /// Reads the same elements as the Proactive handler; version, number and year come from the
    /// same root element.
    /// </summary>
    internal sealed class PovedDocumentHandler
    {
        /// <summary>
        /// The constructor stores the caller's list, and Validate appends to it, so any errors
        /// already in the list stay there.
        /// </summary>
        public IList<Exception> Errors { get; set; }

        private const string RequiredEncoding = "utf-8";
        private const string ROOT_ELEMENT_NAME = "OKVEDConfirmationRequest";
        private const string SYSTEMINFO_NAME = "systemInfo";
        private const string INSURERINFO_NAME = "insurerInfo";
        private const string VERSION = "specVersion";
        private const string REGNUM = "insurerRegNumber";
        private const string YEAR = "year";
        private XDocument _XMLdocument;


        internal PovedDocumentHandler(IList<Exception> listErrors, XDocument xml)
        {
            _XMLdocument = xml;
            Errors = listErrors;
        }

        public bool Validate()
        {
            var result = true;

            // Both checks always run, so each fault is recorded before the combined result is
            // returned.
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
            
            // result starts as true and never changes, so the return is true only when the number
            // parses and the year is an integer.
            return result && isCorrectRegNumber && isCorrectYear;
        }


        public string GetDocVersion()
        {
            decimal version;

            // Commas become dots so either decimal separator parses; an unparseable version gives
            // "0.00".
            decimal.TryParse(_XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == ROOT_ELEMENT_NAME).ElementsByLocalName(SYSTEMINFO_NAME).Elements().First(e => e.Name.LocalName == VERSION).Value.Replace(',', '.'), System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out version);

            // The output always has two decimals, so a specVersion of "1,5" or "1.5" gives "1.50".
            return version.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public string GetRegNum()
        {
            // FirstOrDefault gives null when insurerRegNumber is absent, and GetElementValue turns
            // that into an empty string.
            var element = _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == ROOT_ELEMENT_NAME).ElementsByLocalName(INSURERINFO_NAME).Elements().FirstOrDefault(e => e.Name.LocalName == REGNUM);

            return GetElementValue(element);
        }

        public string GetYear()
        {
            // A missing year gives an empty string, which fails Int32.TryParse in Validate and is
            // reported as an incorrect year.
            XElement element = _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == ROOT_ELEMENT_NAME).ElementsByLocalName(INSURERINFO_NAME).Elements().FirstOrDefault(e => e.Name.LocalName == YEAR);

            return GetElementValue(element);
        }

        public string GetQuart()
        {
            // The quarter is always "12", whatever the document contains.
            return "12";
        }

        /// <summary>
        /// Returns an empty string instead of null when IsNull reports the element missing, so the
        /// getters never return null.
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
