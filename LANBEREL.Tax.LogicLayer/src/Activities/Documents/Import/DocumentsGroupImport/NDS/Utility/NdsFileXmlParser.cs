using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities.Documents.Import.DocumentsGroupImport.NDS.Utility
{
    /// <summary>
    /// XML-парсер файлов ндс.
    /// </summary>
    class NdsFileXmlParser
    {
        #region Наименования узлов, из которых берем значения.

        /// <summary>
        /// Идентификатор файла.
        /// </summary>
		private static string FILE_ID = "ИдФайл";
		private static string KNIGA_POKUPOK = "КнигаПокуп";
		private static string NAIM_KNIGA_POKUPOK = "НаимКнПок";
        private static string KNIGA_POKUPOK_DL = "КнигаПокупДЛ";
		private static string NAIM_KNIGA_POKUPOK_DL = "НаимКнПокДЛ";
		private static string KNIGA_PROD = "КнигаПрод";
		private static string NAIM_KNIGA_PROD = "НаимКнПрод";
		private static string KNIGA_PROD_DL = "КнигаПродДЛ";
		private static string NAIM_KNIGA_PROD_DL = "НаимКнПродДЛ";
		private static string VIST_SF = "ЖУчВыстСчФ";
		private static string NAIM_VIST_SF = "НаимЖУчВыстСчФ";
		private static string POLUCH_SF = "ЖУчПолучСчФ";
		private static string NAIM_POLUCH_SF = "НаимЖУчПолучСчФ";
		private static string VIST_SF_173 = "ВыстСчФ_173.5";
		private static string NAIM_VIST_SF_173 = "НаимВыстСчФ_173.5";

        #endregion

        /// <summary>
        /// XML-разметка документа.
        /// </summary>
        private readonly XElement _document;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="doc"></param>
        public NdsFileXmlParser(XElement doc)
        {
            _document = doc;
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="docStream"></param>
        public NdsFileXmlParser(Stream docStream) : 
            this(XElement.Load(XmlReader.Create(docStream)))
        {
        }

        /// <summary>
        /// Найти в XML-документе элемент с заданным именем.
        /// </summary>
        /// <param name="nodeName">Имя узла.</param>
        /// <returns>XML-узел.</returns>
        XElement GetNode(string nodeName)
        {
            // Takes the first matching element at any depth; later duplicates are ignored.
            return _document.Descendants(nodeName).FirstOrDefault();
        }

        /// <summary>
        /// Получить значение из XML-документа по заданному имени узла. Если узел не найден, возвращается исключение.
        /// </summary>
        /// <param name="nodeName">Имя узла.</param>
        /// <returns>Значение узла.</returns>
        private string GetNodeValue(string nodeName)
        {
            XElement fileIdNode = GetNode(nodeName);

            if (fileIdNode != null)
                return fileIdNode.Value;

            // Unlike GetAttributeValue, a missing node is an error here rather than a null result.
            throw new Exception(string.Format(LANBEREL.Resources.Pfr.Text.ImportFIOAndSnilsParseNodeNotFound, nodeName));
        }

        /// <summary>
        /// Получение значения из аттрибута.
        /// </summary>
        /// <param name="nodeName">Название узла.</param>
        /// <param name="attributeName">Имя аттрибута.</param>
        /// <returns>Значение аттрибута.</returns>
        private string GetAttributeValue(string nodeName, string attributeName)
        {
            XElement fileNode = GetNode(nodeName);

            // A missing element yields null, which GetAllFilesNames skips; an element present
            // without the attribute makes the Value access throw.
            if (fileNode != null)
                return fileNode.Attributes().FirstOrDefault(e => e.Name == attributeName).Value;

            return null;
        }


	    /// <summary>
	    /// Сменить идентификатор файла.
	    /// </summary>
	    /// <param name="newFileId">Новый идентификатор.</param>
		/// <returns>Поток с изменённым документом реестра.</returns>
		public Stream ChangeFileId(string newFileId)
	    {
		    // The file identifier is read from the root element's own attributes, not from a
		    // descendant; if it is absent, SetValue throws.
		    var fileIdAttr = _document.Attributes().FirstOrDefault(a => a.Name == FILE_ID);
			// This changes the parsed document in place, so later calls on this parser see the new
			// identifier.
			fileIdAttr.SetValue(newFileId);

			Stream retvalStream = new MemoryStream();
		    using (Stream innerStream = new MemoryStream())
		    {
				// The document is written in Windows-1251, whatever the encoding of the source
				// file.
				var settings = new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) };
				// The writer must be disposed before the stream is rewound, or buffered output
				// would be lost from the copy.
				using (var writer = XmlWriter.Create(innerStream, settings))
		        {
			        _document.WriteTo(writer);
		        }
		        innerStream.Position = 0;
		        // The copy outlives the inner stream, which is disposed here; the caller owns the
		        // returned stream.
		        innerStream.StreamCopyTo(retvalStream);
		    }

		    // Rewound so the caller can read from the start.
		    retvalStream.Position = 0;
		    return retvalStream;
	    }

		/// <summary>
		/// Получить имя книи покупок.
		/// </summary>
		/// <returns></returns>
	    public string GetBookOfBuying()
	    {
			return GetAttributeValue(KNIGA_POKUPOK, NAIM_KNIGA_POKUPOK);
	    }

		/// <summary>
		/// Получить имя доп. книги покупок.
		/// </summary>
		/// <returns></returns>
		public string GetAdditionalBookOfBuying()
	    {
			return GetAttributeValue(KNIGA_POKUPOK_DL, NAIM_KNIGA_POKUPOK_DL);
		}

	    /// <summary>
		/// Получить имя книи продаж.
		/// </summary>
		/// <returns></returns>
		public string GetBookOfSales()
	    {
		    return GetAttributeValue(KNIGA_PROD, NAIM_KNIGA_PROD);
	    }

		/// <summary>
		/// Получить имя доп. книги продаж.
		/// </summary>
		/// <returns></returns>
		public string GetAdditionalBookOfSales()
		{
			return GetAttributeValue(KNIGA_PROD_DL, NAIM_KNIGA_PROD_DL);
		}

		/// <summary>
		/// Получить имя книги выставленных счетов фактур.
		/// </summary>
		/// <returns></returns>
		public string GetInvoices()
	    {
		    return GetAttributeValue(VIST_SF, NAIM_VIST_SF);
	    }

	    /// <summary>
		/// Получить имя книги полученных счетов фактур.
		/// </summary>
		/// <returns></returns>
		public string GetReceivedInvoices()
	    {
		    return GetAttributeValue(POLUCH_SF, NAIM_POLUCH_SF);
	    }

		/// <summary>
		/// Получить имя файла выставленных счетов фактур по п. 5 ст. 173.
		/// </summary>
		/// <returns></returns>
		public string GetInvoices173()
	    {
		    return GetAttributeValue(VIST_SF_173, NAIM_VIST_SF_173);
	    }

		/// <summary>
		/// Returns the names of the ledgers present in the file in a fixed order: purchases,
		/// additional purchases, sales, additional sales, issued, received, then 173.5 invoices;
		/// absent ledgers are left out.
		/// </summary>
		public List<string> GetAllFilesNames()
	    {
		    var retval = new List<string>();
			retval.AddIfNotNull(GetBookOfBuying());
			retval.AddIfNotNull(GetAdditionalBookOfBuying());
			retval.AddIfNotNull(GetBookOfSales());
			retval.AddIfNotNull(GetAdditionalBookOfSales());
			retval.AddIfNotNull(GetInvoices());
			retval.AddIfNotNull(GetReceivedInvoices());
			retval.AddIfNotNull(GetInvoices173());

			return retval;
		}
    }
}
