/*
 * Looks up display labels in XML dictionaries embedded as manifest resources of another assembly,
 * or in a dictionary file on disk. LoadRes finds the one resource whose name has the fixed prefix
 * and ends with the requested file name. The Enumerate overloads turn a key into an XPath query
 * for the first Label of the Entry whose Key matches, and return an iterator positioned before the
 * first hit. The public lookups return that Label's text, or an empty string when nothing matches.
 * NameByKndAndVersion instead reads the KND dictionary with LINQ to XML, tells apart entries that
 * share a key by their Version children, and throws when nothing fits.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Utility.Specifications;
using System.Xml;
using System.Xml.XPath;
using LANBEREL.Repository.Enums;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.FormInfrastructure
{
    /// <summary>
    /// Словарь.
    /// </summary>
    public static class Dictionary
    {
        #region Public members

        /// <summary>
        /// Пространство имен для схем документов .... elements.xml
        /// </summary>
        public const string xmlNS = "http://www.quavomex.ru/Schema/dictionary";

        /// <summary>
        /// Пространство имен для схемы элемента .... Elements.xml
        /// </summary>
        public const string xmlnsKnd = "http://www.quavomex.ru/Schema/knddictionary";

        #endregion

        #region Private members

        private const string _asmName = "LANBEREL.DictionaryRepository";
        private const string _prefix = "LANBEREL.DictionaryRepository.Dictionaries";

        /// <summary>
        /// The name must identify exactly one resource under the prefix: Single throws if none or
        /// several end with it. For example, "OKUD.xml" picks the single resource whose full name
        /// starts with the prefix and ends in "OKUD.xml".
        /// </summary>
        private static Stream LoadRes(string name)
        {
            var asm = Assembly.Load(_asmName);
            var n = asm
                .GetManifestResourceNames()
                .Single(e => e.StartsWith(_prefix) && e.EndsWith(name));

            return asm.GetManifestResourceStream(n);
        }

        /// <summary>
        /// Only Entry elements that are direct children of the root Dictionary are searched, and
        /// they must be in the namespace given by XmlNameSpace. The returned iterator is not yet
        /// positioned, so callers must call MoveNext before reading Current.
        /// </summary>
        private static XPathNodeIterator Enumerate(string key, string file, string XmlNameSpace = xmlNS)
        {
            var doc = new XPathDocument(LoadRes(file));
            var nav = doc.CreateNavigator();
            var nsm = new XmlNamespaceManager(nav.NameTable);
            nsm.AddNamespace("dic", XmlNameSpace);

            // The key is placed inside a single-quoted XPath literal, so the Key attribute must
            // equal it exactly.
            var path = string.Format("/dic:Dictionary/dic:Entry[@Key='{0}']/dic:Label[1]", key); 

            return nav.Select(path, nsm);
        }

        //Найти элемент с заданным ключом ... в корневом навигаторе
        private static XPathNodeIterator Enumerate(string key, char padding, XPathNavigator nav)
        {
            // A null navigator or an empty key yields null instead of an iterator, and the
            // file-based NameByOkud checks for that null.
            if (nav == null || string.IsNullOrEmpty(key)) return null;
            var nsm = new XmlNamespaceManager(nav.NameTable);
            nsm.AddNamespace("dic", xmlNS);

            // Padding zero means an exact key match, but unlike the other overload, Entry elements
            // are found at any depth under the root.
            if (padding == 0) //не урезать ключ в элементах
            {
                var path = string.Format("/dic:Dictionary//dic:Entry[@Key='{0}']/dic:Label[1]", key); //Elements/Entry[@Key='1110']/Label

                return nav.Select(path, nsm);
            }
            else
            {
                // The key is compared with the entry's Key after the Key is right-padded with
                // key.Length padding characters and cut to key.Length. For key "1100" with padding
                // '0', Key "11" becomes "110000", then "1100", and matches. Key "1110" becomes
                // "1110", which does not match.
                var padStr = new string(padding, key.Length);
                var path = string.Format("/dic:Dictionary//dic:Entry[substring(concat(@Key,'{1}'),1,{2})='{0}']/dic:Label[1]", key, padStr, key.Length); //Elements/Entry[concat(@Key,'0')]

                return nav.Select(path, nsm);
            }
        }

        #endregion

        /// <summary>
        /// Найти наименование элемента по ID (ключ)
        /// </summary>
        /// <param name="knd">Идентифкатор Карточки</param>
        /// <returns>Наименнование</returns>
        public static string NameByKnd(string knd)
        {
            // Entry elements here are in the KND namespace, while their Label children use the
            // general dictionary namespace, so both prefixes are registered.
            var doc = new XPathDocument(LoadRes("KND.xml"));
            var nav = doc.CreateNavigator();
            var nsm = new XmlNamespaceManager(nav.NameTable);
            nsm.AddNamespace("kndDic", xmlnsKnd);
            nsm.AddNamespace("dic", xmlNS);

            // Versions are ignored here: if several entries share the key, the first one in
            // document order supplies the label.
            var path = string.Format("/kndDic:Dictionary/kndDic:Entry[@Key='{0}']/dic:Label[1]", knd); 
            
            var iter = nav.Select(path, nsm);
            
            if (iter.MoveNext())
                return iter.Current.Value;
            
            return "";
        }

        public static string NameByKndAndVersion(string knd, decimal version)
        {
            // Decimal.ToString follows the current culture. In a culture with a comma separator,
            // 5.01m gives "5,01", and the replacement turns it into "5.01" before the string
            // overload compares it.
            var v = version.ToString().Replace(",", ".");
            return NameByKndAndVersion(knd, v);
        }

        /// <summary>
        /// Collects every Entry child of the root in the KND namespace, then keeps those whose Key
        /// equals knd. A single match returns its label without checking the version. Several
        /// matches are narrowed to entries with a Version child whose text equals version. It
        /// throws when the dictionary has no entries or no entry fits, and returns an empty string
        /// when the chosen entry has no Label.
        /// </summary>
        public static string NameByKndAndVersion(string knd, string version)
        {
            string result = string.Empty;

            //проверим, как обстоят дела с этим классификатором
            using (var reader = XmlReader.Create(LoadRes("KND.xml")))
            {
                var knds = XElement.Load(reader)
                    .With(root => root.Elements(XName.Get("Entry", xmlnsKnd)))
                    .With(elements => elements.ToList());

                //проверки валидности входных данных
                if (knds.IsNull() || knds.Count() == 0)
                    throw new Exception(Resources.ErrDicNoExistElements);

                //отфильтруем выборку по входному параметру
                var kndExist = knds.Where(e => e.Attribute("Key").With(a => a.Value) == knd).ToList();
                //и проверим результат на входящей вытяжке
                if (kndExist.Count() == 0)
                    throw new Exception(string.Format(Resources.ErrNoElementsWithKeyAndVersion, knd, version));

                // Example: two entries with Key "100" and Versions "1.00" and "2.00". Version
                // "2.00" keeps only the second one, and version "3.00" leaves none, so the method
                // throws.
                if (kndExist.Count() > 1)
                {
                    kndExist = kndExist.Where(e => e.Attribute("Key").With(a => a.Value) == knd && e.Elements(XName.Get("Version", xmlnsKnd)).Any(v => v.Value == version)).ToList();
                    if (kndExist.Count() == 0)
                        throw new Exception(string.Format(Resources.ErrNoElementsWithKeyAndVersion, knd, version));
                }

                // If several entries still match after the version filter, the first one in
                // document order wins.
                result = kndExist.FirstOrDefault()
                            .With(e => e.Element(XName.Get("Label", xmlNS)))
                            .With(e => e.Value)
                        ?? string.Empty;

            }

            return result;
        }

        /// <summary>
        /// Найти наименование региона по его коду
        /// </summary>
        /// <param name="code">Код региона ФНС. Обозначается 2-мя первыми символами ИФНС</param>
        /// <returns>Наименование</returns>
        public static string RegionByCode(string code)
        {
            // Region codes are matched exactly against Key in RegionCode.xml. An unknown code
            // gives "".
            var iter = Enumerate(code, "RegionCode.xml");
            if (iter.MoveNext()) return iter.Current.Value;
            return "";
        }

        /// <summary>
        /// Найти наименование периода на основе его кода
        /// </summary>
        /// <param name="code">Код периода.</param>
        /// <returns>Наименование.</returns>
        public static string PeriodNameByCode(string code)
        {
            // Exact key lookup in DocPeriod.xml. A code with no matching entry gives an empty
            // string.
            var iter = Enumerate(code, "DocPeriod.xml");
            if (iter.MoveNext()) return iter.Current.Value;
            return "";
        }

        /// <summary>
        /// Найти тип интервала отчетности.
        /// </summary>
        public static string PeriodIntervalByCode(string code)
        {
            // Exact key lookup in DocPeriodType.xml, returning the first Label of the matching
            // entry or "".
            var iter = Enumerate(code, "DocPeriodType.xml");
            if (iter.MoveNext()) return iter.Current.Value;
            return "";
        }

        /// <summary>
        /// Найти наименование документа на основе его кода ОКУД
        /// </summary>
        /// <param name="code">Код документа ОКУД.</param>
        /// <returns>Наименование.</returns>
        public static string NameByOkud(string code)
        {
            // Exact key lookup in the embedded OKUD.xml, limited to entries directly under the
            // root.
            var iter = Enumerate(code, "OKUD.xml");
            if (iter.MoveNext()) return iter.Current.Value;
            return "";
        }

        /// <summary>
        /// Версия словаря не из сборки, а из файла
        /// </summary>
        public static string NameByOkud(string code, string filePath)
        {
            // The file is parsed on every call, and its root and entries must use the default
            // dictionary namespace.
            var doc = new XPathDocument(filePath);
            var nav = doc.CreateNavigator();

            //попробуем найти в корне документа
            var iter = Enumerate(code, (char)0, nav);
            // The null check covers an empty code, for which Enumerate returns null, as well as a
            // code with no match.
            if (iter == null || !iter.MoveNext())
                return "";
            return iter.Current.Value;
        }
    }
}
