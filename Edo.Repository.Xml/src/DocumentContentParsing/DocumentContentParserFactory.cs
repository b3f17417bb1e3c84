/*
 * Chooses the parser for a document stream by asking the search-parameter service for two values,
 * the document type code (КНД) and the format version, then switching on the code and comparing
 * the version. Each accepted pair creates one IDocumentContentParser over the same stream. The
 * parsers shown here rewind the stream to position 0 before and after they deserialize it, so
 * where the two lookups leave the stream does not matter to them. A missing value, an unknown code
 * or an unlisted version ends in an ApplicationException instead of a parser.
 */
using System;
using System.IO;
using System.Xml;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.FormInfrastructure.SearchParamEngine;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    public class DocumentContentParserFactory : IDocumentContentParserFactory
    {
        /// <summary>
        /// Runs parameter lookups on the raw stream; GetParser reads both values through it before
        /// any parser is built.
        /// </summary>
        private readonly IEdoSearchParamEngineService _searchParamService;

        public DocumentContentParserFactory(
            IEdoSearchParamEngineService searchParamService
            )
        {
            _searchParamService = searchParamService;
        }

        /// <summary>
        /// Returns a new parser for the stream or throws; nothing is cached, so two calls on the
        /// same stream build two parsers and deserialize the stream twice.
        /// </summary>
        public IDocumentContentParser GetParser(Stream documentStream)
        {
            object knd = _searchParamService.GetParamValue(documentStream, TaxParamNames.DocumentType);
            object version = _searchParamService.GetParamValue(documentStream, TaxParamNames.StandardVersion);

            // Checked first so that a missing value gives this one message instead of a failure in
            // the conversion below.
            if (knd == null || version == null)
                throw new ApplicationException("В документе не найдена КНД или версия");

            // XmlConvert parses with invariant rules, so "5.02" becomes 5.02m whatever the thread
            // culture; text that is not a number throws FormatException, and a value that is not a
            // string fails the cast. Decimal equality ignores trailing zeros, so "5.020" still
            // matches 5.02m.
            var simpleFormatVersion = XmlConvert.ToDecimal((string)version);
            // Each case accepts only the versions it tests for: code 1115126 with version 5.02
            // goes to SfactPok502Parser, while the same code with 5.03 fails both checks and
            // throws with 5.03 in the message.
            switch ((string)knd)
            {
                case "1175014": //формат ЧН (прием материальных ценностей)
                    if (simpleFormatVersion == 5.01m)
                        return new PriemMaterialChenParser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115101":
                    if (simpleFormatVersion == 5.02m)
                        return new Sfact502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115108":
                    if (simpleFormatVersion == 5.02m)
                        return new KorrSfact502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115126":
                    if (simpleFormatVersion == 5.01m)
                        return new SfactPok501Parser(documentStream);
                    if (simpleFormatVersion == 5.02m)
                        return new SfactPok502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115125":
                    if (simpleFormatVersion == 5.01m)
                        return new SfactProd501Parser(documentStream);
                    if (simpleFormatVersion == 5.02m)
                        return new SfactProd502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115132":
                    if (simpleFormatVersion == 5.01m)
                        return new SfactCustomer501Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115131":
                    if (simpleFormatVersion == 5.01m)
                        return new SfactSeller501Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115127":
                    if (simpleFormatVersion == 5.01m)
                        return new KorSfactProd501Parser(documentStream);
                    if (simpleFormatVersion == 5.02m)
                        return new KorSfactProd502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115128":
                    if (simpleFormatVersion == 5.01m)
                        return new KorSfactPok501Parser(documentStream);
                    if (simpleFormatVersion == 5.02m)
                        return new KorSfactPok502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                // For this code, 5.01 is read by InvoiceSellerParser501 and 5.02 by
                // InvoiceSellerParser.
                case "1175010":
                    if (simpleFormatVersion == 5.01m)
                        return new InvoiceSellerParser501(documentStream);
                    if (simpleFormatVersion == 5.02m)
                        return new InvoiceSellerParser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1115133":
                    if (simpleFormatVersion == 5.01m)
                        return new SvedPol33_501(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                // Only version 5.02 is accepted here, and InvoiceCustomerParser reads it.
                case "1175011":
                    if (simpleFormatVersion == 5.02m)
                        return new InvoiceCustomerParser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1175012":
                    if (simpleFormatVersion == 5.01m)
                        return new JobFlowExecutor501Parser(documentStream);
                    if (simpleFormatVersion == 5.02m)
                        return new JobFlowExecutor502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                case "1175013":
                    if (simpleFormatVersion == 5.02m)
                        return new JobFlow502Parser(documentStream);
                    throw new ApplicationException(string.Format("Неподдерживаемая версия документа {0}", simpleFormatVersion));

                // An unknown code throws with the code itself in the message, even when its
                // version is accepted for other codes.
                default:
                    throw new ApplicationException(string.Format("Неподдерживаемый документ для разбора, КНД {0}", knd));
            }
        }
    }
}
