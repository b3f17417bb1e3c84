using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using LANBEREL.Utility.Transforms;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.ON_OPDOCNO_1_912_01_05_03_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Объект xml файла, описывавющий правила преобразования для кндов и версий
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "urn:automap", ElementName = "AutoCreationMap")]
    public class AutoCreationMap
    {
        /// <summary>Преобразования</summary>
        [XmlElement("Map")]
        public List<Map> DocumentsMaps { get; set; }
    }

    /// <summary>
    /// Правило для для и версии
    /// </summary>
    public class Map
    {
        /// <summary>КНД</summary>
        [XmlAttribute("Knd")]
        public string Knd { get; set; }
        /// <summary>Версия</summary>
        [XmlAttribute("Version")]
        public string Version { get; set; }
        /// <summary>Допустимые варианты исходного документа</summary>
        [XmlElement("MapFrom")]
        public List<MapFrom> MapsFrom { get; set; }
    }

    /// <summary>
    /// Правило для документа данных
    /// </summary>
    public class MapFrom
    {
        /// <summary>Класс преобразования</summary>
        [XmlAttribute("TransformName")]
        public string TransformName { get; set; }
        /// <summary>Диапазоны в которые попадает документ</summary>
        [XmlElement("KndRange")]
        public List<KndRange> KndRanges { get; set; }
    }

    /// <summary>
    /// Тег версии кнд и кндов для которых она приемлема
    /// </summary>
    public class KndRange
    {
        /// <summary>
        /// Перечень приемлемых версий
        /// </summary>
        [XmlElement("Version")]
        public List<string> Versions { get; set; }

        /// <summary>
        /// Inclusive lower bound of the source document code range, parsed as an integer when
        /// matching.
        /// </summary>
        [XmlAttribute("From")]
        public string From { get; set; }
        /// <summary>
        /// Inclusive upper bound; for example From 1165000 and To 1165100 match a source code of
        /// 1165034.
        /// </summary>
        [XmlAttribute("To")]
        public string To { get; set; }
    }

    /// <summary>
    /// Lookup over the deserialized map: picks the transforms that turn a source document into the
    /// required form and version.
    /// </summary>
    public class XmlAutoCreationMap : IAutocreationMap
    {
        private AutoCreationMap _xmlMap; 

        public XmlAutoCreationMap(AutoCreationMap xmlMap)
        {
            _xmlMap = xmlMap;
        }
        
        /// <summary>
        /// The stream is not closed here; the caller keeps ownership. A root that does not
        /// deserialize as AutoCreationMap yields a map wrapping null.
        /// </summary>
        public static XmlAutoCreationMap Load(Stream content)
        {
            var readerSettings = new XmlReaderSettings { CloseInput = false };
            var xmlReader = XmlReader.Create(content, readerSettings);
            return new XmlAutoCreationMap(new XmlSerializer(typeof(AutoCreationMap)).Deserialize(xmlReader) as AutoCreationMap);
        }

        /// <summary>
        /// Возвращает объект для преобразования, в зависимости от кнд и версии исходного документа и требуемого
        /// </summary>
        /// <param name="kndTo">Необходимый КНД</param>
        /// <param name="versionTo">Необходимая версия</param>
        /// <param name="kndFrom">КНД исходного документа</param>
        /// <param name="versionFrom">Версия исходного документа</param>
        /// <returns></returns>
        public ITransform<Stream> GetTransform(string kndTo, string versionTo, string kndFrom, string versionFrom, IAutoCreationEnvironment env)
        {
            // Правила для нужного кнд и версии
            var docMap = from d in _xmlMap.DocumentsMaps
                         where d.Knd == kndTo
                         && d.Version == versionTo
                         from m in d.MapsFrom
                         select m;

            // Преобразование, осуществляющее преобразования необходимого документа во все нужные
            ITransform<Stream> totalTransform = null;

            // Each matching MapFrom adds one transform; matches are chained in map file order, so
            // that order is the order of application.
            foreach (var map in docMap)
            {
                // Ищется правило, попадающее в заданный диапазон
                var currentTransform = map.KndRanges.Any(r =>
                {
                    // A range matches only if From, To and the source code all parse as integers,
                    // the code lies within the bounds, and the source version is listed exactly as
                    // a string.
                    var from = 0;
                    var to = 0;
                    var currnet = 0;
                    if (
                        int.TryParse(r.From, out from) &&
                        int.TryParse(r.To, out to) &&
                        int.TryParse(kndFrom, out currnet) &&
                        currnet >= from && 
                        currnet <= to && 
                        r.Versions.Contains(versionFrom))
                    {
                        return true;
                    }
                    // Unparsable bounds or codes count as no match rather than an error.
                    return false;
                })
                    ? (ITransform<Stream>)Activator.CreateInstance(Type.GetType(map.TransformName), env)
                    : null;

                // Объединение преобразований
                totalTransform = totalTransform.IsNull()
                                     ? currentTransform
                                     : currentTransform != null
                                     ? totalTransform.Next(currentTransform)
                                     : totalTransform;
            }

            // Null when no rule matches, which callers treat as nothing to transform.
            return totalTransform;
        }
    }
}
