/*
 * Rebuilds the links between a VAT declaration's main XML and its separate section documents on
 * save. The main content is parsed and every section-presence flag on the root and every section
 * reference under the НДС element is cleared. Each included document then gets the main document's
 * НомКорр, and by its Индекс value a reference element naming that document is added and the
 * matching flag is set to 1. Every included document's content and finally the main content are
 * written back over their own streams. Clearing before adding lets the same save run repeatedly
 * without piling up references.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO.Converters;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class NdsContentSyncStrategy : IDocumentContentSyncStrategy
    {
        /// <summary>
        /// Each section has three names: an element placed under НДС, an attribute on that element
        /// that holds the section document's name, and a presence flag on the root; ExistChild_Name
        /// is the overall flag across sections 8-12.
        /// </summary>
        private static XName File_Name = XName.Get("Файл");
        private static XName Doc_Name = XName.Get("Документ");
        private static XName NDS_Name = XName.Get("НДС");
        private static XName Razdel_8_Name = XName.Get("КнигаПокуп");
        private static XName Razdel_8_Name_Attr = XName.Get("НаимКнПок");
        private static XName Razdel_81_Name = XName.Get("КнигаПокупДЛ");
        private static XName Razdel_81_Name_Attr = XName.Get("НаимКнПокДЛ");
        private static XName Razdel_9_Name = XName.Get("КнигаПрод");
        private static XName Razdel_9_Name_Attr = XName.Get("НаимКнПрод");
        private static XName Razdel_91_Name = XName.Get("КнигаПродДЛ");
        private static XName Razdel_91_Name_Attr = XName.Get("НаимКнПродДЛ");
        private static XName Razdel_10_Name = XName.Get("ЖУчВыстСчФ");
        private static XName Razdel_10_Name_Attr = XName.Get("НаимЖУчВыстСчФ");
        private static XName Razdel_11_Name = XName.Get("ЖУчПолучСчФ");
        private static XName Razdel_11_Name_Attr = XName.Get("НаимЖУчПолучСчФ");
        private static XName Razdel_12_Name = XName.Get("ВыстСчФ_173.5");
        private static XName Razdel_12_Name_Attr = XName.Get("НаимВыстСчФ_173.5");
        private static XName NomCor_Name = XName.Get("НомКорр");
        private static XName Index_Name = XName.Get("Индекс");
        private static XName ExistChild_Name = XName.Get("ПризнНал8-12");
        private static XName ExistRazdel_8_Name = XName.Get("ПризнНал8");
        private static XName ExistRazdel_81_Name = XName.Get("ПризнНал81");
        private static XName ExistRazdel_9_Name = XName.Get("ПризнНал9");
        private static XName ExistRazdel_91_Name = XName.Get("ПризнНал91");
        private static XName ExistRazdel_10_Name = XName.Get("ПризнНал10");
        private static XName ExistRazdel_11_Name = XName.Get("ПризнНал11");
        private static XName ExistRazdel_12_Name = XName.Get("ПризнНал12");
        public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
        {
            // A save that hands no sections leaves the declaration's content as it stands.
            if (includedDocuments.IsNull())
            {
                return;
            }
            // XDocument.Load reads from the stream's current position, so the stream is rewound
            // first in case it was read earlier.
            mainDocument.Content.Position = 0;
            var doc = XDocument.Load(XmlReader.Create(mainDocument.Content));
            var root = doc.Root;
            // fileElem is the first Документ element anywhere under the root; its НомКорр is what
            // each section document receives below.
            var fileElem = doc.Root.Descendants(Doc_Name).FirstOrDefault();

            var NDSAttr = root.Descendants(NDS_Name).FirstOrDefault();
            var NomCor = fileElem.Attribute(NomCor_Name);

            // Throwing here happens before any stream is truncated, so neither the main nor any
            // included document's content is changed.
            if (NDSAttr.IsNull())
            {
                throw new Exception("Добавление Разделов 8-12 невозможно без заполнения Раздела 1");
            }

            // After this reset and the removals below, a declaration with no recognised sections
            // ends up with ПризнНал8-12="0" and no per-section flags at all.
            root.SetAttributeValue(ExistChild_Name, 0);

            if (root.Attribute(ExistRazdel_8_Name).IsNotNull())
            {
                root.Attribute(ExistRazdel_8_Name).Remove();
            }
            if (root.Attribute(ExistRazdel_81_Name).IsNotNull())
            {
                root.Attribute(ExistRazdel_81_Name).Remove();
            }
            if (root.Attribute(ExistRazdel_9_Name).IsNotNull())
            {
                root.Attribute(ExistRazdel_9_Name).Remove();
            }
            if (root.Attribute(ExistRazdel_91_Name).IsNotNull())
            {
                root.Attribute(ExistRazdel_91_Name).Remove();
            }
            if (root.Attribute(ExistRazdel_10_Name).IsNotNull())
            {
                root.Attribute(ExistRazdel_10_Name).Remove();
            }
            if (root.Attribute(ExistRazdel_11_Name).IsNotNull())
            {
                root.Attribute(ExistRazdel_11_Name).Remove();
            }
            if (root.Attribute(ExistRazdel_12_Name).IsNotNull())
            {
                root.Attribute(ExistRazdel_12_Name).Remove();
            }

            // Element returns only the first child with the given name, so each block removes at
            // most one existing reference of that kind.
            if (NDSAttr.Element(Razdel_8_Name).IsNotNull())
            {
                NDSAttr.Element(Razdel_8_Name).Remove();
            }
            if (NDSAttr.Element(Razdel_81_Name).IsNotNull())
            {
                NDSAttr.Element(Razdel_81_Name).Remove();
            }
            if (NDSAttr.Element(Razdel_9_Name).IsNotNull())
            {
                NDSAttr.Element(Razdel_9_Name).Remove();
            }
            if (NDSAttr.Element(Razdel_91_Name).IsNotNull())
            {
                NDSAttr.Element(Razdel_91_Name).Remove();
            }
            if (NDSAttr.Element(Razdel_10_Name).IsNotNull())
            {
                NDSAttr.Element(Razdel_10_Name).Remove();
            }
            if (NDSAttr.Element(Razdel_11_Name).IsNotNull())
            {
                NDSAttr.Element(Razdel_11_Name).Remove();
            }
            if (NDSAttr.Element(Razdel_12_Name).IsNotNull())
            {
                NDSAttr.Element(Razdel_12_Name).Remove();
            }

            // isCopied is true until the first included document with an Индекс attribute; at that
            // point the overall flag becomes 1 and all seven section flags are written as 0. Each
            // flag then holds an explicit value. For example, with sections 8 and 9 present the
            // root ends with ПризнНал8-12=1, ПризнНал8=1, ПризнНал9=1 and the other five at 0.
            bool isCopied = true;

            // One converter instance serialises every rewritten document in this call, sections
            // and main alike.
            var mainConverter = new XElementToStreamConverter(false);

            foreach (IDocument doc2 in includedDocuments)
            {
                doc2.Content.Position = 0;
                // Each included document's stream is rewound and parsed the same way as the main
                // content.
                var doc_2 = XDocument.Load(XmlReader.Create(doc2.Content));

                var file = doc_2.Root.Descendants(Doc_Name).FirstOrDefault();

                if (file.IsNotNull())
                {
                    // SetAttributeValue with a null value removes the attribute, so when the main
                    // document has no НомКорр the section loses any НомКорр it had.
                    file.SetAttributeValue(NomCor_Name, NomCor.IsNotNull() ? NomCor.Value : null);

                    var Index = file.Attribute(Index_Name);
                    if (Index.IsNotNull() && NDSAttr.IsNotNull())
                    {
                        if (isCopied)
                        {
                            root.SetAttributeValue(ExistChild_Name, 1);
                            root.SetAttributeValue(ExistRazdel_8_Name, 0);
                            root.SetAttributeValue(ExistRazdel_81_Name, 0);
                            root.SetAttributeValue(ExistRazdel_9_Name, 0);
                            root.SetAttributeValue(ExistRazdel_91_Name, 0);
                            root.SetAttributeValue(ExistRazdel_10_Name, 0);
                            root.SetAttributeValue(ExistRazdel_11_Name, 0);
                            root.SetAttributeValue(ExistRazdel_12_Name, 0);

                            isCopied = false;
                        }

                        // Индекс is compared as an exact string; a value not listed adds no
                        // reference and leaves the flags as already set. Two included documents
                        // with the same value each add their own element, and the flag stays 1.
                        switch (Index.Value)
                        {
                            case "0000080":
                                root.SetAttributeValue(ExistRazdel_8_Name, 1);

                                var decl_8 = new XElement(Razdel_8_Name);
                                // The reference records the section document's Name, not its
                                // OriginalName.
                                decl_8.SetAttributeValue(Razdel_8_Name_Attr, doc2.Name);

                                NDSAttr.Add(decl_8);
                                break;
                            case "0000081":
                                root.SetAttributeValue(ExistRazdel_81_Name, 1);

                                var decl_81 = new XElement(Razdel_81_Name);
                                decl_81.SetAttributeValue(Razdel_81_Name_Attr, doc2.Name);

                                NDSAttr.Add(decl_81);
                                break;
                            case "0000090":
                                root.SetAttributeValue(ExistRazdel_9_Name, 1);

                                var decl_9 = new XElement(Razdel_9_Name);
                                decl_9.SetAttributeValue(Razdel_9_Name_Attr, doc2.Name);

                                NDSAttr.Add(decl_9);
                                break;
                            case "0000091":
                                root.SetAttributeValue(ExistRazdel_91_Name, 1);

                                var decl_91 = new XElement(Razdel_91_Name);
                                decl_91.SetAttributeValue(Razdel_91_Name_Attr, doc2.Name);

                                NDSAttr.Add(decl_91);
                                break;
                            case "0000100":
                                root.SetAttributeValue(ExistRazdel_10_Name, 1);

                                var decl_10 = new XElement(Razdel_10_Name);
                                decl_10.SetAttributeValue(Razdel_10_Name_Attr, doc2.Name);

                                NDSAttr.Add(decl_10);
                                break;
                            case "0000110":
                                root.SetAttributeValue(ExistRazdel_11_Name, 1);

                                var decl_11 = new XElement(Razdel_11_Name);
                                decl_11.SetAttributeValue(Razdel_11_Name_Attr, doc2.Name);

                                NDSAttr.Add(decl_11);
                                break;
                            case "0000120":
                                root.SetAttributeValue(ExistRazdel_12_Name, 1);

                                var decl_12 = new XElement(Razdel_12_Name);
                                decl_12.SetAttributeValue(Razdel_12_Name_Attr, doc2.Name);

                                NDSAttr.Add(decl_12);
                                break;
                            default:
                                break;
                        }
                    }
                }

                // The stream is truncated before writing so a shorter result leaves no trailing
                // bytes of the old XML. This rewrite happens even when the document had no
                // Документ element, in which case its parsed content is simply re-serialised.
                doc2.Content.SetLength(0);
                mainConverter.Convert(doc_2.Root).StreamCopyTo(doc2.Content, 32768);

            }
            // The main document is written only after all sections. An exception inside the loop
            // leaves the main content as it was, while the sections already processed have been
            // rewritten.
            mainDocument.Content.SetLength(0);
            mainConverter.Convert(doc.Root).StreamCopyTo(mainDocument.Content, 32768);
        }
    }
}
