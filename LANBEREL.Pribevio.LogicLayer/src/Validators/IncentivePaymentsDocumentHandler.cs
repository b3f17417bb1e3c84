/*
 * Checks an incentive-payments request held in an XDocument and reads its key values from it. The
 * caller passes in an error list, and Validate appends to it. The getters read the registration
 * number and year from the first submitCovidWorkerRegistrRequest element on every call, so nothing
 * is cached between calls. The version and quarter are fixed values and are not read from the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Pribevio.Repository.CommonTypes;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    internal sealed class IncentivePaymentsDocumentHandler
    {
        public IList<Exception> Errors { get; set; }

        private const string RequiredEncoding = "utf-8";
        private const string SYSTEMINFO_NAME = "systemInfo";
        private const string INSURERINFO_NAME = "insurerInfo";
        private const string VERSION = "specVersion";
        private const string REGNUM = "emplRegnum";
        private const string YEAR = "year";
        private XDocument _XMLdocument;


        /// <summary>
        /// The error list is stored by reference, so messages added by Validate are visible to
        /// whoever passed the list in.
        /// </summary>
        internal IncentivePaymentsDocumentHandler(IList<Exception> listErrors, XDocument xml)
        {
            _XMLdocument = xml;
            Errors = listErrors;
        }

        /// <summary>
        /// Both checks run even when the first one fails, so a document with a bad number and a bad
        /// year gets two errors. The result is true only when both checks pass.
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
            // GetYear returns null when batchNo is missing or too short, and TryParse rejects
            // null, so that case ends up here as an error.
            bool isCorrectYear = Int32.TryParse(GetYear(), out Param);
            if (!isCorrectYear)
            {
                Errors.Add(
                    new Exception(
                        "Указан некорректный год"));
            }
            
            return result && isCorrectRegNumber && isCorrectYear;
        }

        public string GetDocVersion()
        {
            return "1.00";
        }

        public string GetRegNum()
        {
            // First throws if no submitCovidWorkerRegistrRequest element exists, but a missing
            // emplRegnum attribute gives an empty string.
            return _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == "submitCovidWorkerRegistrRequest").Attribute(REGNUM)?.Value ?? string.Empty;
        }

        public string GetYear()
        {
            // The year is the third underscore-separated part of batchNo, e.g. "a_b_2020_x" gives
            // "2020"; a missing row/commonDocInfo/batchNo or fewer than three parts gives null.
            var parts = _XMLdocument.Descendants().First(e => e.Name.LocalName.ToString() == "submitCovidWorkerRegistrRequest").Elements().FirstOrDefault(e => e.Name.LocalName == "row")?.Elements().FirstOrDefault(e => e.Name.LocalName == "commonDocInfo")?.Elements().FirstOrDefault(e => e.Name.LocalName == "batchNo")?.Value.Split('_');
            return parts != null && parts.Length > 2 ? parts[2] : null;
        }

        public string GetQuart()
        {
            return "12";
        }
    }
}
