/*
 * Builds an immutable record of a representative, and of the party they act for, from the XML
 * bytes of a power-of-attorney document, read through XPath helper extensions. GetRepresentative
 * parses the document once. It reads the document's number and validity dates, then the
 * representative as a person and possibly an organization, then the represented party's INN, KPP
 * and name. Clone copies every value into a new instance.
 */
using LANBEREL.Utility.Extensions.XPath;
using System;
using LANBEREL.Utility.Extensions;
using System.Xml.XPath;

namespace LANBEREL.Tax.Repository.Misc
{
    public sealed class Representative : ICloneable
    {
        public string RepresentedEntityInn { get; private set; }
        public string RepresentedEntityKpp { get; private set; }
        public string Inn { get; private set; }
        public string Kpp { get; private set; }
        public string Name { get; private set; }
        public string Fio { get; private set; }
        public String RepresentedFio { get; }
        public DateTime? ExpireProcDate { get; private set; }
        public DateTime? StartProcDate { get; private set; }
        public string ProcNumber { get; private set; }

        /// <summary>
        /// Empty unless the number is non-empty and a start date exists; the date is formatted as
        /// day.month.year.
        /// </summary>
        public string ProcurationDocumentName
        {
            get
            {
                if (!ProcNumber.IsNullEmpty() && StartProcDate != null)
                    return string.Format("Доверенность №{0} от {1}", ProcNumber,
                        StartProcDate.Value.ToString("dd.MM.yyyy"));

                return string.Empty;
            }
        }

        /// <summary>
        /// Decided by length alone: a 12-character INN counts as an individual, and this includes
        /// the twelve-zero default set in GetRepresentative.
        /// </summary>
        public bool IsIndividual
        {
            get { return Inn.Length == 12; }
        }

        private Representative(string inn, string kpp, string name, string fio, string representedEntityInn, string representedEntityKpp,
            string procNumber, DateTime? startProcDate, DateTime? expireProcDate, string representedFio)
        {
            Inn = inn;
            Kpp = kpp;
            Name = name;
            Fio = fio;
            RepresentedEntityInn = representedEntityInn;
            RepresentedEntityKpp = representedEntityKpp;
          ExpireProcDate = expireProcDate;
          ProcNumber = procNumber;
          StartProcDate = startProcDate;
          RepresentedFio = representedFio;
        }

        /// <summary>
        /// Returns null for null or empty input and throws when either the representative's person
        /// block or the represented party's name block is missing.
        /// </summary>
        public static Representative GetRepresentative(byte[] procData)
        {
            if (procData == null || procData.Length == 0)
                return null;
            var inn = "";
            var kpp = "";
            var name = "";
            var fio = "";
            var representedInn = "";
            var representedKpp = "";
            var NomDover = "";
            var represented = "";
            DateTime? expireProcDate = null;
            DateTime? startProcDate = null;
            using (var stream = new System.IO.MemoryStream(procData))
            {
                var doc = new XPathDocument(stream);
                XPathNavigator navProc = null;
                navProc = doc.CreateNavigator().XPath("Файл/Документ/УчСвДов");
                expireProcDate = navProc.XPathDate("@ДатаОкон");
                startProcDate = navProc.XPathDate("@ДатаНач");
                NomDover = navProc.XPathString("@НомДовер");
                navProc = doc.CreateNavigator().XPath("Файл/Документ/СвУпПред/СвПред/СведФизЛ");
                if (navProc == null)
                    throw new Exception(Resources.ErrProcurationContentIsBad);
                fio = (navProc.XPathString("ФИО/@Фамилия") + " " + navProc.XPathString("ФИО/@Имя") + " " +
                       navProc.XPathString("ФИО/@Отчество")).Trim();
                // With no ИННФЛ attribute, the INN becomes twelve zeros.
                inn = navProc.XPathString("@ИННФЛ") ?? "".PadLeft(12, '0');
                navProc = doc.CreateNavigator().XPath("Файл/Документ/СвУпПред/СвПред/СвОрг");
                // An organization block replaces inn, kpp and name with the organization's values,
                // while fio keeps the person's name read above.
                if (navProc != null)
                {
                    inn = navProc.XPathString("@ИННЮЛ");
                    kpp = navProc.XPathString("@КПП");
                    name = navProc.XPathString("@НаимОрг");
                }
                navProc = doc.CreateNavigator();
                // The union covers both an organization and an individual as the represented
                // party; if neither gives a value, twelve zeros are used.
                representedInn = navProc.XPathString( "Файл/Документ/СвПредст/НПЮЛ/@ИННЮЛ|Файл/Документ/СвПредст/НПФЛ/@ИННФЛ") ?? "".PadLeft(12, '0');
                // Falls back to nine zeros, which is also what an individual represented party,
                // having no KPP, ends up with.
                representedKpp = navProc.XPathString("Файл/Документ/СвПредст/НПЮЛ/@КПП") ?? "".PadLeft(9, '0');
                // The organization head's name is tried first, then the individual's.
                navProc = doc.CreateNavigator().XPath("Файл/Документ/СвПредст/НПЮЛ/СвРукОрг/ФИО") ?? doc.CreateNavigator().XPath("Файл/Документ/СвПредст/НПФЛ/ФИО");
                if (navProc == null)
                    throw new Exception("В доверенности не заполнены данные о представляемом лице");
                // Trim only drops outer spaces: surname "A", no first name and patronymic "B" give
                // "A  B" with two spaces.
                represented = (navProc.XPathString("@Фамилия") + " " + navProc.XPathString("@Имя") + " " +
                       navProc.XPathString("@Отчество")).Trim();
                
            }
            return new Representative(inn, kpp, name, fio, representedInn, representedKpp, NomDover, startProcDate, expireProcDate, represented);
        }

        /// <summary>
        /// All members are strings or nullable dates, so the copy shares no changeable state with
        /// the original.
        /// </summary>
        public object Clone()
        {
            var inn = RepresentedEntityInn;
            var kpp = RepresentedEntityKpp;
            return new Representative(Inn, Kpp, Name, Fio, inn, kpp, ProcNumber, StartProcDate, ExpireProcDate, RepresentedFio);
        }
    }
}
