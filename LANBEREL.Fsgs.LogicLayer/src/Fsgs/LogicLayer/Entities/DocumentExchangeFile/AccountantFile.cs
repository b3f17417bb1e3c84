/*
 * Base for an XML accountant report file that feeds a document exchange. Subclasses supply the
 * stream and the stored document, and call Parse from their constructors to fill the metadata
 * properties. Parse reads the version from the root file element and the year, period and KND code
 * from the document element through AccountantFileReader. It then looks up the form name by KND
 * and version and turns the period code into a period type and number.
 */
namespace LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using TORDALOR.FSGS.LogicLayer;
    using LANBEREL.FormInfrastructure;
    using LANBEREL.Fsgs.DAL.Entities;
    using LANBEREL.Fsgs.Repository.Enums;
    using LANBEREL.Utility.Extensions;

    public abstract class AccountantFile : IDocumentExchangeFile
    {
        public DocumentType DocumentType { get { return DocumentType.Report; } }
        public ContentType ContentType { get { return ContentType.Xml; } }
        public string Year { get; protected set; }
        public string Period { get; protected set; }
        public string OriginalFileName { get; protected set; }
        public string Knd { get; protected set; }
        public string FormName { get; protected set; }
        public ReportPeriodType PeriodType { get; protected set; }
        public string PeriodNumber { get; protected set; }
        public string Version { get; protected set; }

        public abstract string FilePath { get; }
        public abstract Stream GetStream();
        public abstract IDocument CreateDocument(IConnection connection);

        /// <summary>
        /// Opens a fresh stream from the subclass, reads all of its bytes and decodes them with the
        /// given encoding, disposing the stream afterwards.
        /// </summary>
        public string GetText(Encoding encoding)
        {
            using (var st = GetStream())
            {
                return encoding.GetString(st.ReadAllBytes());
            }
        }

        /// <summary>
        /// The reader only moves forward, so "ВерсФорм" must be read on the root element before
        /// moving to "Документ". The form name and period info depend on the values read, so they
        /// are computed after the reader is closed.
        /// </summary>
        protected void Parse()
        {
            using (var st = GetStream())
            using (var reader = new AccountantFileReader(st))
            {
                Version = reader.GetAttribute("ВерсФорм");
                reader.MoveTo("Документ");
                Year = reader.GetAttribute("ОтчетГод");
                Period = reader.GetAttribute("Период");
                Knd = reader.GetAttribute("КНД");
            }
            FormName = GetFormName(Knd, Version);
            FillPeriodInfo();
        }

        /// <summary>
        /// Throws when the lookup gives null or an empty name, so FormName is never empty after a
        /// successful Parse.
        /// </summary>
        private string GetFormName(string knd, string version)
        {
            var fileName = Dictionary.NameByKndAndVersion(knd, version);
            if (fileName.IsNullEmpty())
            {
                throw new LogicLayerException(string.Format(
                     "По коду КНД ( {0} ) и версии формы ( {1} ) " +
                     "не удалось определить название формы.", knd, version));
            }
            return fileName;
        }

        /// <summary>
        /// Maps the period code. "21", "31", "33" and "34" give Quarter with numbers 1 to 4 in that
        /// order. "90" and "94" give Year and leave PeriodNumber untouched. Any other code throws.
        /// </summary>
        private void FillPeriodInfo()
        {
            switch (Period)
            {
                case "21":
                    SetPeriodInfo(ReportPeriodType.Quarter, "1");
                    break;
                case "31":
                    SetPeriodInfo(ReportPeriodType.Quarter, "2");
                    break;
                case "33":
                    SetPeriodInfo(ReportPeriodType.Quarter, "3");
                    break;
                case "34":
                    SetPeriodInfo(ReportPeriodType.Quarter, "4");
                    break;
                case "90":
                    PeriodType = ReportPeriodType.Year;
                    break;
                case "94":
                    PeriodType = ReportPeriodType.Year;
                    break;
                default:
                    throw new LogicLayerException(
                     "По коду {0} не удалось заполнить информацию о типе и номере периода.", Period);
            }
        }

        private void SetPeriodInfo(ReportPeriodType type, string number)
        {
            PeriodType = type;
            PeriodNumber = number;
        }
    }
}
