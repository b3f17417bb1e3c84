/*
 * Rewrites a procuration XML so it can be sent with a given document over a given connection. It
 * loads the bytes and writes a four-digit tax department code into Файл/Документ. For connections
 * that are not individuals, it lets Helper adjust KPP values according to connection flags. It
 * then stamps Файл with a new identifier built from the codes, the representative's INN and KPP,
 * today's date and a fresh GUID. It returns null when no procuration should be attached, throws
 * when representative data is absent, and otherwise returns the re-serialised XML bytes.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.XPath;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Tax.LogicLayer.Procuration.ProcurationUpdateTransforms
{
    /// <summary>
    /// Трансформация для доверенности
    /// </summary>
    class StandardTransformProcuration : CompositeTransform<byte[]>
    {
        #region Поля

        /// <summary>
        /// Document being sent and connection it goes over; Transform reads both and assigns
        /// neither.
        /// </summary>
        private readonly IDocument _document;
        private readonly IConnection _connection;

        #endregion

        public StandardTransformProcuration(IDocument document, IConnection connection)
        {
            _document = document;
            _connection = connection;
        }

        #region ITransform implementation

        public override byte[] Transform(byte[] procurationContent)
        {
            // Null rather than the input is returned for empty content, for nonformal documents
            // and for XML queries whose original name lacks the IU_ZAPR_ prefix, so callers must
            // handle a null result.
            if (procurationContent == null || procurationContent.Length == 0
                || ( _document.IsXmlQuery && !_document.OriginalName.StartsWith("IU_ZAPR_"))
                || _document.IsNonformal)
            {
                return null;
            }

            // The connection's one-window code wins when set; Int32.Parse throws on non-numeric
            // text, otherwise the document's TaxCode is used.
            int oneWindowTaxCode = _connection.OneWindowTaxCode.IsNullEmpty() ? _document.TaxCode : Int32.Parse(_connection.OneWindowTaxCode);
            // Names without "_0000_" use TaxDepartmentCode, falling back to TaxCode when it is 0.
            // Names with "_0000_" get the one-window code only for Knd 1166101 version 5.04,
            // otherwise 0, which is then written as "0000".
            int taxDepCode = _document.Name.IsNullEmpty() || !_document.Name.Contains("_0000_")
                ? _document.TaxDepartmentCode != 0 
                    ? _document.TaxDepartmentCode 
                    : _document.TaxCode
                : _document.Knd == "1166101" && _document.Version == 5.04M
                    ? oneWindowTaxCode
                    : 0;

            var procurationDoc = new XmlDocument();
            // Without a resolver, Load does not fetch external DTDs or entities referenced by the
            // content.
            procurationDoc.XmlResolver = null;
            using (Stream procurationDocStream = StreamLocator.GetTempStream(procurationContent))
            {
                procurationDoc.Load(procurationDocStream);
            }

            var nav = procurationDoc.CreateNavigator();
            // Zero-padded to four digits: 77 becomes "0077"; values above 9999 keep all their
            // digits.
            nav.SetAttribute("Файл/Документ", "КодНО", taxDepCode.ToString("0000"));

            //Подменяем КПП в представляемом ЮЛ, если подключение - ЮЛ, в противном случае оставляем кпп ИП из доверенности
            if (!_connection.IsIndividual)
            {
                //Заменяем КПП представляемого ЮЛ
                if (_connection.ChangeProcurationAcordingRoute)
                {
                    // Both KPP edits take the company INN and the related route's KPP and act on
                    // the same navigator, so they land in the saved output.
                    Helper.ChangeRouteKppInProcuration(_connection.Company.InnString, _document.RelatedRoute.KppString, nav);
                }
                // заполняем КПП представителя (если есть)
                if (_connection.ChangeProcurationRepresentativeAcordingRoute)
                {
                    Helper.ChangeRepresentativeKppInProcuration(_connection.Company.InnString, _document.RelatedRoute.KppString, nav);
                }
            }

            string procuratorInn;
            // An organisation representative (ИННЮЛ) is looked up first, then an individual one
            // (ИННФЛ); KPP is read from whichever node was found.
            XPathNavigator procutatorNav = nav.SelectSingleNode("Файл/Документ/СвУпПред/СвПред/СвОрг");
            if (procutatorNav != null)
            {
                procuratorInn = procutatorNav.GetAttribute("ИННЮЛ", String.Empty);
            }
            else
            {
                procutatorNav = nav.SelectSingleNode("Файл/Документ/СвУпПред/СвПред/СведФизЛ");
                if (procutatorNav == null)
                {
                    throw new Exception("В доверенности не заполнены сведения о представителе");
                }
                procuratorInn = procutatorNav.GetAttribute("ИННФЛ", String.Empty);
            }
            if (String.IsNullOrEmpty(procuratorInn))
            {
                throw new Exception("В доверенности не заполнен ИНН представителя");
            }
            string procuratorKpp = procutatorNav.GetAttribute("КПП", String.Empty);
            // Example: codes 77 and 78, INN 1234567890, KPP 771001001 give
            // "ON_DOV_0077_0078_1234567890771001001_<yyyyMMdd>_<upper-case GUID>"; the GUID makes
            // every call produce a different id.
            string docId = String.Format("ON_DOV_{0:0000}_{1:0000}_{2}{3}_{4}_{5}",
                            oneWindowTaxCode, taxDepCode, procuratorInn, procuratorKpp ?? String.Empty, DateTime.Now.ToString("yyyyMMdd"),
                            Guid.NewGuid().ToString().ToUpper());
            // The identifier is written after all other edits, just before serialisation.
            nav.SetAttribute("Файл", "ИдФайл", docId);

            using (Stream procurationDocStream = StreamLocator.GetTempStream())
            {
                // The edited document is saved into a new temporary stream whose bytes become the
                // result.
                procurationDoc.Save(procurationDocStream);
                return procurationDocStream.ReadAllBytes();
            }
        }
        #endregion
    }
}
