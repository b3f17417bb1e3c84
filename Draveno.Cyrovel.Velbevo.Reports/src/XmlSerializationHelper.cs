/*
 * Strips prefixed namespace declarations from the document root and puts a fresh version 1.0 UTF-8
 * declaration first, failing when a declared prefix is still in use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    class XmlSerializationHelper
    {
        /// <summary>
        /// Удаляет из XML-представления отчёта информацию о пространствах имён, ибо Excel ведёт себя несовместимо с пространствами имён.
        /// </summary>
        /// <param name="doc">XML-представление отчёта.</param>
        internal static void RemoveNamespaces(XmlDocument doc)
        {
            XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
            foreach (XmlAttribute attr in doc.DocumentElement.Attributes)
            {
                if (attr.Prefix == "xmlns" && attr.Name != "xmlns")
                    manager.AddNamespace(attr.LocalName, attr.Value);
            }
            // Enumerating the manager also yields its built-in xml and xmlns prefixes and the
            // empty default prefix, so these are skipped.
            foreach (String ns in manager)
            {
                if (!String.IsNullOrEmpty(ns) && ns != "xml" && ns != "xmlns")
                {
                    // Dropping a declaration whose prefix an element or attribute still uses would
                    // break the document, so it throws instead.
                    if (doc.SelectNodes(String.Format("//{0}:*|//@{0}:*", ns), manager).Count > 0)
                        throw new SystemException("Не удаётся сериализовать отчёт-ЭВФ");

                    doc.DocumentElement.RemoveAttribute(String.Format("xmlns:{0}", ns));
                }
            }

            if (doc.FirstChild is XmlDeclaration)
                doc.RemoveChild(doc.FirstChild);

            // Children are copied out first because RemoveAll empties the live ChildNodes
            // collection.
            var nodeList = new List<XmlNode>(doc.ChildNodes.Count);
            foreach (XmlNode node in doc.ChildNodes)
                nodeList.Add(node);
            doc.RemoveAll();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", Encoding.UTF8.BodyName, null));
            foreach (XmlNode node in nodeList)
                doc.AppendChild(node);
        }
    }
}
