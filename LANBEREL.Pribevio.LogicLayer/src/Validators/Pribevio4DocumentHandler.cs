/*
 * Validates a 4-PRIBEVIO report in a fixed order and exposes values read from it. Validate first
 * checks the XML declaration and its windows-1251 encoding, then rejects top-level comments, then
 * reads the version and reporting period. Only when all three pass does it hand the document to a
 * structure validator picked by that version. ValidateProcessingInstruction must run before
 * GetStructureValidor, because it sets DocVersion and the namespace that the chosen validator
 * receives. The form lookup and schema namespace come from the two facades given to the internal
 * constructor, and the getters read values from the TITLE element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    /// <summary>
    /// Checks a 4-PRIBEVIO report: declaration, comments, processing instruction, form version by
    /// period, then the structure for that version.
    /// </summary>
    internal sealed class Pribevio4DocumentHandler:Validator
    {
        private const string RequiredEncoding = "windows-1251";

        /// <summary>
        /// Set by ValidateProcessingInstruction and empty until Validate gets that far, so both
        /// GetDocVersion and GetStructureValidor depend on that call order.
        /// </summary>
        string DocVersion = string.Empty;

        private const string RegNum = "REG_NUM";
        private const string CreatedDate = "CRE_DATE";
        private const string Title = "TITLE";
        private const string Section1 = "F4INF1";
        private const string Section2 = "F4INFO";

        private const string AttrQuart = "QUART_NUM";
        private const string AttrYear = "YEAR_NUM";

        private IPribevioFormInfoFacade _infoFacade;
        private IFormSchemasFacade _schemaFacade;

        /// <summary>
        /// Taken from the matching form's schema. It stays empty for corrections and when no form
        /// matches, because those paths return before it is set.
        /// </summary>
        private string _qxmlns=string.Empty;

        internal Pribevio4DocumentHandler(IList<Exception> listErrors, XDocument xml, IPribevioFormInfoFacade infoFacade, IFormSchemasFacade schemaFacade)
            : base(listErrors, xml)
        {
            _infoFacade = infoFacade;
            _schemaFacade = schemaFacade;
        }

        /// <summary>
        /// Loads the file inside the base Validate overload that takes an action. The finally block
        /// closes the reader whether or not loading throws.
        /// </summary>
        public Pribevio4DocumentHandler(string filePath)
            : base(new List<Exception>())
        {
            Validate(() =>
            {
                XmlReader xmlReader = null;
                try
                {
                    xmlReader = XmlReader.Create(filePath);
                    Document = XDocument.Load(xmlReader);
                }
                finally
                {
                    if (xmlReader != null)
                    {
                        xmlReader.Close();
                    }
                }
            });
        }

        public override bool Validate()
        {
            // With no document loaded, the result reflects only the errors already recorded, for
            // example a load failure from the file-path constructor.
            if (Document == null)
            {
                return !HasErrors;
            }

            // The && chain stops at the first failing check, so only the first of these three
            // problems is reported and later checks never run.
            bool result = ValidateDeclaration() && ValidateComents() && ValidateProcessingInstruction();

            if (!result)
            {
                return result;
            }

            // The structure check runs only after the version is known, and it receives the shared
            // error list along with the correction flag.
            result = GetStructureValidor().IsValid(Document, RootElement, Errors, IsCorrection);

            Validate(result, Text.ValidationError_InvalidDocumentStruct);

            return !HasErrors;
        }

        protected override string QXmlns
        {
            get { return _qxmlns; }
        }

        #region internal

        private IPribevio4StructureValidor GetStructureValidor()
        {
            // Versions 0.92, 0.93 and 0.94 get their own validators, and any other version falls
            // back to the general one, which also gets the F4INF1 section name. For example,
            // "0.93" builds the 0.93 validator with TITLE and F4INFO.
            switch (DocVersion)
            {
                case "0.92":
                    return new Pribevio4_092_StructureValidor(Title, Root, QXmlns);

                case "0.93":
                    return new Pribevio4_093_StructureValidator(Title, Section2, Root, QXmlns);

                case "0.94":
                    return new Pribevio4_094_StructureValidator(Title, Section2, Root, QXmlns);

                default:
                    return new Pribevio4StructureValidor(Title, Section1, Section2, Root, QXmlns);
            }
        }

        private bool ValidateDeclaration()
        {
            var result = Validate(Document.Declaration != null, Text.ValidationError_NoDeclaration);

            if (result)
            {
                // The declared encoding is lowercased before the comparison, so "Windows-1251"
                // passes as well as "windows-1251".
                result = Validate(string.Equals(Document.Declaration.Encoding.ToLower(), RequiredEncoding), string.Format(Text.ValidationError_InvalidEncoding, Document.Declaration.Encoding, RequiredEncoding));
            }

            return result;
        }

        private bool ValidateComents()
        {
            // Document.Nodes returns only direct children of the document, so comments outside the
            // root element are rejected but comments inside it are not checked here.
            return Validate(Document.Nodes().OfType<XComment>().Count() == 0, Text.ValidationError_InvalidComments);
        }

        private bool ValidateProcessingInstruction()
        {
            // The version comes from the processing instruction through the helper, and an empty
            // result stops this check with one error.
            DocVersion = Pribevio4Helper.GetPribevio4Version(Document);

            if (string.IsNullOrEmpty(DocVersion))
            {
                return Validate(false, Text.ValidationError_InvalidProcessingInstructions);
            }

            bool check = false;

            // Year and period come from the first element anywhere in the tree that carries
            // YEAR_NUM or QUART_NUM, not necessarily from TITLE.
            var strYear = Document.Descendants().Where(e => e.Attribute(AttrYear) != null).Select(e => e.Attribute(AttrYear).Value).FirstOrDefault();
            var strQuart = Document.Descendants().Where(e => e.Attribute(AttrQuart) != null).Select(e => e.Attribute(AttrQuart).Value).FirstOrDefault();

            int reportingYear, reportingPeriod;
            bool isValidProcessInstruction = true;

            isValidProcessInstruction = isValidProcessInstruction && Validate(int.TryParse(strYear, out reportingYear), Text.MissingReportingYear);
            // Checks the period is a defined PribevioReportingPeriodType value after parsing; the &&
            // stops at the first failing step, so only one error is added.
            isValidProcessInstruction = isValidProcessInstruction && Validate(int.TryParse(strQuart, out reportingPeriod), Text.MissingReportingPeriod)
                && Validate(Enum.GetValues(typeof(PribevioReportingPeriodType)).Cast<PribevioReportingPeriodType>().Any(e => (int)e == reportingPeriod), string.Format(Text.InvalidReportingPeriod, reportingPeriod));

            // Correction reports also need a correction number from 0 to 999 inclusive, read from
            // the first element carrying NumCorr. A value that is not a number fails the same way
            // as one out of range.
            if (IsCorrection)
            {
                var strCorrectionNumber = Document.Descendants().Where(e => e.Attribute(NumCorr) != null).Select(e => e.Attribute(NumCorr).Value).FirstOrDefault();
                int correctionNum;
                isValidProcessInstruction = isValidProcessInstruction && Validate(Int32.TryParse(strCorrectionNumber, out correctionNum) && (correctionNum >= 0) && (correctionNum <= 999), Text.InvalidCorrectionNumber);
            }

            if (!isValidProcessInstruction)
            {
                return false;
            }

            //не делаем проверку версии формы для НМИ
            if (IsCorrection)
            {
                return true;
            }

            // int.Parse inside GetFormVersions cannot fail here, because both strings already
            // passed TryParse above.
            var matchForms = GetFormVersions(strYear, strQuart);

            if (matchForms.IsNull())
            {
                return Validate(false,
                    string.Format(Text.ValidationError_FormNotFoundByYearAndQuart, strYear, strQuart));
            }

            string docVersion = matchForms.Version;
            // The namespace is stored before the versions are compared, so it is set even when
            // they then differ.
            _qxmlns = GetQualifiedNamespace(matchForms);

            if (String.Equals(docVersion, DocVersion))
            {
                check = true;
            }
            
            // The message gets the expected form version first and the document's version second,
            // for example expected "0.94" and found "0.93".
            return Validate(check, string.Format(string.IsNullOrEmpty(DocVersion) ? Text.ValidationError_InvalidVersion : Text.ValidationError_InvalidVersionWithoutCorrection, docVersion, DocVersion));
        }

        private IPribevioFormInfo GetFormVersions(string documentYear, string documentQuart)
        {    
            int year = int.Parse(documentYear);
            int quart = int.Parse(documentQuart);

            // The period number becomes the month of the lookup date: year "2021" with QUART_NUM
            // "06" gives 1 June 2021, which the facade matches against the 4-PRIBEVIO forms.
            DateTime period = new DateTime(year, quart, 1);

            return _infoFacade.GetFormByYearAndQuart(period, FormType.Pribevio4);
        }

        private string GetQualifiedNamespace(IPribevioFormInfo form)
        {
            var xDocToStreamConverter = new XDocumentToStreamConverter(false);
            var formStream = _schemaFacade.GetXSD(form);
            var schemaXdoc = xDocToStreamConverter.ConvertBack(formStream);
            // Only the unprefixed default xmlns attribute on the schema root is read, and a schema
            // without one gives an empty namespace.
            var attr = schemaXdoc.Root.Attribute("xmlns");
            return attr.IsNotNull() ? attr.Value : string.Empty;

        }

        #region get-методы

        /// <summary>
        /// Получить значение элемента CRE_DATE (Дата создания файла)
        /// </summary>
        /// <returns>Значение элемента CRE_DATE</returns>
        public string GetRegDate()
        {
            return GetElementValue(Title, CreatedDate);     
        }

        /// <summary>
        /// Получить версию структуры отчетности
        /// </summary>
        /// <returns>Версия структуры отчетности</returns>
        public string GetDocVersion()
        {
            return DocVersion;
        }


        /// <summary>
        /// Получить значение REG_NUM (Регистрационный номер)
        /// </summary>
        /// <returns>Значение REG_NUM</returns>
        public string GetRegNum()
        {
            return GetElementValue(Title, RegNum);
        }

        /// <summary>
        /// Получить значение QUART_NUM (Отчетный период) без ведущего нуля
        /// </summary>
        /// <returns>Значение QUART_NUM без ведущего нуля</returns>
        public string GetQuart()
        {
            // Only one leading zero is removed: "03" becomes "3", "10" stays "10", and "003"
            // becomes "03".
            var quart = GetElementValue(Title, AttrQuart);

            if (quart.StartsWith("0"))
            {
                quart = quart.Substring(1);
            }

            return quart;
        }

        /// <summary>
        /// Получить значение YEAR_NUM (Отчетный год)
        /// </summary>
        /// <returns>Значение YEAR_NUM</returns>
        public string GetYear()
        {
            return GetElementValue(Title, AttrYear);
        }

        /// <summary>
        /// Получить номер корректировки
        /// </summary>
        /// <returns>Номер корректировки</returns>
        public string GetCorrectionNumber()
        {
            return GetElementValue(Title, NumCorr);
        }

        /// <summary>
        /// Returns the same list instance the handler appends to, not a copy.
        /// </summary>
        public IList<Exception> GetListErrors()
        {
            return this.Errors;
        }
        #endregion


        #endregion
    }
}
