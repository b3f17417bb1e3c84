/*
 * Reads a registry-information document whose BATCH_NO text holds the registration number, year
 * and date as underscore-separated parts. The constructor splits that text once and asks the
 * parser for the form type. The getters then only index into those cached results, except
 * GetDocVersion, which reads the ROWSET version attribute. Validate checks the number and year and
 * appends messages to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository.CommonTypes;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    internal sealed class RegistryInfoDocumentHandler
    {
        public IList<Exception> Errors { get; set; }

        private const string RequiredEncoding = "windows-1251";

        private XDocument _XMLdocument;

        private readonly string[] _nameComponents;
        private readonly FormType? _formType;

        internal RegistryInfoDocumentHandler(IList<Exception> listErrors, XDocument xml)
        {
            _XMLdocument = xml;
            Errors = listErrors;

            // First throws if the document has no BATCH_NO element, so construction fails on such
            // input.
            var name = _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == "BATCH_NO").Value;
            _nameComponents = name.Split('_');

            var parser = new RegistryInfoXmlParser(xml);
            _formType = parser.GetFormType();
        }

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

        public string GetRegDate()
        {
            // Parts 2, 3 and 4 are the year, month and day: "p_n_2021_03_15" gives 15 March 2021,
            // formatted as the current culture's short date. Too few parts or non-numeric parts
            // throw.
            return new DateTime(int.Parse(_nameComponents[2]), int.Parse(_nameComponents[3]), int.Parse(_nameComponents[4])).ToShortDateString();
        }

        public string GetDocVersion()
        {
           return _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == "ROWSET").Attribute("version").Value;
        }

        public string GetRegNum()
        {
            // Part 1 of the batch number, for example "n" in "p_n_2021_03_15".
            return _nameComponents[1];
        }

        public string GetYear()
        {
            return _nameComponents[2];
        }

        public FormType? GetFormType()
        {
            return _formType;
        }
    }
}
