/*
 * Holds one arithmetic or logic control read from XML: its identifier, name, condition, rule
 * expression, period clause, comparison precision, allowed fault and the kind of warning it
 * raises.
 */
using System.Xml.Serialization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormControlXML
    {
        /// <summary>
        /// Set here because XmlSerializer assigns only the attributes that are present, so a
        /// control without a tip attribute keeps Required.
        /// </summary>
        public MetaFormControlXML()
        {
            Type = ArithLogicControlType.Required;
        }

        /// <summary>
        /// Parsed as an unsigned integer, so a negative or non-numeric id makes deserialization
        /// fail.
        /// </summary>
        [XmlAttribute("id")]
        public uint Id { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("condition")]
        public string Condition { get; set; }

        //Условия для проверки элемента
        // Пример условия для проверки элемента
        //    A101.NP002.001+A101.NP002.002=A101.NP002.003 - отношение
        //    A201.NP001.001=A211.NP001.001 - тождество
        //    A301.NP001.001!A301.NP001.002!A301.NP001.003 - взаимоисключение
        //    A301.NP001.002?A301.NP001.001 - зависимость
        [XmlAttribute("rule")]
        public string Rule { get; set; }

        [XmlAttribute("periodClause")]
        public string PeriodClause { get; set; }

        //Точность сравнения
        [XmlAttribute("precision")]
        public byte Precision { get; set; }

        //Допуск при проверке
        [XmlAttribute("fault")]
        public decimal Fault { get; set; }

        //Тип предупреждения
        [XmlAttribute("tip")]
        public ArithLogicControlType Type { get; set; }
    }
}
