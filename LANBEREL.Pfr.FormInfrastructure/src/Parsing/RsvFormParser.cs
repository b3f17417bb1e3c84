using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.SystemXMLExtensions;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    /// <summary> Парсинг форм ПФР РСВ-1
    /// </summary>
    public class RsvFormParser
    {
        /// <summary>
        /// The whole report is held in memory, and every lookup below searches all of its
        /// descendants.
        /// </summary>
        private readonly XElement _rsvForm;

        private static string LINE_CODE_NODE = "КодСтроки";
        private static string QUATER_CODE_NODE = "КодОтчетногоПериода";

        /// <summary> Парсинг формы РСВ-1 из объекта XElement
        /// </summary>
        /// <param name="rsvForm">Форма РСВ-1</param>
        public RsvFormParser(XElement rsvForm)
        {
            _rsvForm = rsvForm;
        }

        /// <summary> Парсинг формы РСВ-1 из объекта Stream
        /// </summary>
        /// <param name="rsvFormStream">Форма РСВ-1 в формате Stream</param>
        public RsvFormParser(Stream rsvFormStream)
            : this(XElement.Load(XmlReader.Create(rsvFormStream)))
        {
        }

        /// <summary> Проверка формы РСВ-1 на наличие нулевых отчетов в ней
        /// </summary>
        public bool IsZeroCalculated()
        {
            // GetLineNode throws DocumentValidatorException when either line code is absent, so a
            // report that lacks line 114 or 144 never returns false here.
            var lineCode114 = GetLineNode("114");
            var lineCode144 = GetLineNode("144");

            // Both lines must be all zeros. Because of &&, line 144 is checked only when line 114
            // is already all zeros.
            return LineZeroCalculated(lineCode114) && LineZeroCalculated(lineCode144);
        }

        /// <summary>Получить значение конечного календарного квартала
        /// </summary>
        public Quarter GetQuater()
        {
            // Only the first matching node is used. When it is absent the quarter is Unknown
            // rather than an exception.
            var quarterCodeNode = GetNode(QUATER_CODE_NODE);

            if (quarterCodeNode == null) return Quarter.Unknown;

            return GetQuater(quarterCodeNode.Value);
        }

        /// <summary>Получить значение конечного календарного квартала на основании строкового поля
        /// где:
        ///     3 = 01
        ///     6 = 02
        ///     9 = 04
        ///     0 = 08
        /// </summary>
        private Quarter GetQuater(string quarterCode)
        {
            // Codes are accepted with or without a leading zero. Any other text, including padded
            // or empty values, yields Unknown.
            if (quarterCode == "3" || quarterCode == "03") return Quarter.First;
            if (quarterCode == "6" || quarterCode == "06") return Quarter.Second;
            if (quarterCode == "9" || quarterCode == "09") return Quarter.Third;
            if (quarterCode == "0" || quarterCode == "00") return Quarter.Fourth;
            return Quarter.Unknown;
        }

        /// <summary> Возвращает узел формы РСВ-1 по имени узла
        /// </summary>
        /// <param name="nodeName">Имя узла</param>
        /// <returns>Узел формы РСВ-1</returns>
        private XElement GetNode(string nodeName)
        {
            // Returns the first match in document order, or null when there is none.
            return _rsvForm.DescendantsByLocalName(nodeName).FirstOrDefault();
        }

        /// <summary> Возвращает узел формы РСВ-1 по коду строки
        /// </summary>
        /// <param name="codeValue">Код строки, например "114", "144"</param>
        /// <returns>Узел формы РСВ-1</returns>
        private XElement GetLineNode(string codeValue)
        {
            // The code node is matched by its exact text, so surrounding whitespace or a different
            // number format will not match.
            var lineCodeNode = _rsvForm.DescendantsByLocalName(LINE_CODE_NODE).FirstOrDefault(n => n.Value == codeValue);
            if (lineCodeNode == null)
            {
                throw new DocumentValidatorException(string.Format("Не найден элемент {0} со значением {1}",
                    LINE_CODE_NODE, codeValue));
            }
            return lineCodeNode;
        }

        /// <summary> Проверка строки формы на нулевые значения
        /// </summary>
        /// <param name="lineNode"> Узел кода строки, значения которой нужно проверить
        /// </param>
        /// <returns> true если все значения строки, кроме кода, равны нулю,
        /// иначе false
        /// </returns>
        private bool LineZeroCalculated(XElement lineNode)
        {
            // Every descendant of the line's parent is counted, including the code node and any
            // nested elements.
            var parent = lineNode.Parent.Descendants();
            // One is subtracted for the code node itself. For example, a parent holding the code
            // and three value elements gives 4 - 1 = 3.
            var rowsCount = parent.Count() - 1;
            // An element's Value joins all of its text, so only leaves holding exactly "0" count.
            // "0.00" or an empty value does not.
            var zeroRowsCount = parent.Count(n => n.Value == "0");
            // With three value elements all "0", the result is 3 == 3, which is true.
            return rowsCount == zeroRowsCount;
        }
    }
}
