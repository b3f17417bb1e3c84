/*
 * Save strategy that, after the base steps, makes sure the XML root carries an
 * xsi:noNamespaceSchemaLocation attribute with a fixed schema file name whenever the document text
 * mentions NO_EDUPR.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using Microsoft.Practices.Prism.Logging;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class NoEduprSaveStrategy : BaseDocSaveStrategy
    {
        public NoEduprSaveStrategy(ITaxUoWService uowService,
        ITaxDalFacade dalFacade,
       IReportingDataManageService reportingDataManageService,
       IAttachmentsService attachmentsService,
        ILoggerFacade logger)
            : base(uowService, dalFacade, reportingDataManageService, attachmentsService, logger)
        {
        }
        
        /// <summary>
        /// The attribute is handled only when identifiers are refreshed, and after the base step
        /// has rewritten ИдФайл, so it works on the already rewritten content.
        /// </summary>
        protected override void SpecialUpdateAction(IDocument doc, bool needRefreshIdentifiers)
        {
            base.SpecialUpdateAction(doc, needRefreshIdentifiers);
            if (needRefreshIdentifiers)
            {
                UpdateSpechAttr(doc.Content);
            }
        }

        /// <summary>
        /// Public and static, so it can be applied to any stream. It loads the root from the
        /// current position, truncates the stream and rewrites it in windows-1251 even when nothing
        /// changes, then restores the position.
        /// </summary>
        public static void UpdateSpechAttr(Stream content)
        {
            //Сохраняем текущую позицию
            long currentPosition = content.Position;

            //Гененрируем xmld
            using (XmlReader rdr = XmlReader.Create(content))
            {
                XElement el = XElement.Load(rdr);
                XNamespace ns = "http://www.w3.org/2001/XMLSchema-instance";
                content.SetLength(0);   //Обязательно!
                content.Position = 0;
                using (XmlWriter writer = XmlWriter.Create(content, new XmlWriterSettings() { Encoding = Encoding.GetEncoding("windows-1251") }))
                {
                    XAttribute att = el.Attribute(ns + "noNamespaceSchemaLocation");

                    // The text test covers the whole serialized root, attributes and descendants
                    // included. An existing schema location attribute is never replaced, and the
                    // xmlns:xsi declaration is added only if the root lacks it.
                    if (att.IsNull() && el.ToString().Contains("NO_EDUPR"))
                    {
                        el.Add(new XAttribute(ns + "noNamespaceSchemaLocation", "NO_EDUPR_1_083_00_04_02_01.XSD"));
                        if (el.Attribute(XNamespace.Xmlns + "xsi").IsNull())
                            el.Add(new XAttribute(XNamespace.Xmlns + "xsi", ns));
                    }
                    el.Save(writer);
                    writer.Close();
                }
            }

            //Устанавливаем прошлую позицию
            content.Position = currentPosition;
        }
    }
}
