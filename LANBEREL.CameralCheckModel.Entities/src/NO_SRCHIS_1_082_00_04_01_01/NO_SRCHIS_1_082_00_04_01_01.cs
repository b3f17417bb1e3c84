/*
 * Reads the average-headcount report from XML into an object tree, checks that it holds at least
 * one document, and gives the checks each document's headcount as a number. Create deserializes
 * the whole file and rewinds the stream. The validator looks only at the document list. The
 * headcount property turns the КолРаб text into an Int32 with the parser shared by the validators,
 * so empty or non-numeric text reads as 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_SRCHIS_1_082_00_04_01_01
{
    /// <summary>
    /// Сведения о среднесписочной численности работников (КНД 1110018), формат 4.01
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("СРЧИС")]
    public partial class NO_SRCHIS_1_082_00_04_01_01 : AbstractDeclarationProxy<NO_SRCHIS_1_082_00_04_01_01>
    {
        /// <summary>
        /// Each Документ element becomes one list entry, in file order, and the validator reports a
        /// file that has none.
        /// </summary>
        [XmlElement("Документ")]
        public List<ФайлДокумент> Документ { get; set; }

        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; }

        /// <summary>
        /// The stream must be seekable. After reading, Position is set back to 0 so the next reader
        /// sees the file from its start. If deserialization throws, the stream stays where the
        /// serializer stopped.
        /// </summary>
        public static NO_SRCHIS_1_082_00_04_01_01 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_SRCHIS_1_082_00_04_01_01));
            var result = (NO_SRCHIS_1_082_00_04_01_01)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }
    }

    /// <summary>
    /// Проверка сведений о среднесписочной численности: в файле должен быть документ
    /// </summary>
    public class NO_SRCHIS_1_082_00_04_01_01_Validator : DeclarationValidator<NO_SRCHIS_1_082_00_04_01_01>
    {
        protected override void Проверить(NO_SRCHIS_1_082_00_04_01_01 declaration, List<string> ошибки)
        {
            // A missing list and an empty one give the same single message, and the contents of
            // the documents are not checked here.
            if (declaration.Документ.IsNull() || declaration.Документ.Count == 0)
                ошибки.Add("Не заполнен элемент Файл.Документ");
        }
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        [XmlAttribute("КНД")]
        public string КНД { get; set; }

        [XmlAttribute("ДатаДок")]
        public string ДатаДок { get; set; }

        [XmlElement("СодПерСвед")]
        public ФайлДокументСодПерСвед СодПерСвед { get; set; }

        /// <summary>
        /// Среднесписочная численность работников; пустое или нечисловое значение дает 0
        /// </summary>
        [XmlIgnore]
        public Int32 СредняяЧисленностьРаботников { get { return DeclarationValidator<NO_SRCHIS_1_082_00_04_01_01>.Число(СодПерСвед.With(с => с.КолРаб)); } }
    }

    /// <summary>
    /// Содержание передаваемых сведений
    /// </summary>
    [Serializable]
    public partial class ФайлДокументСодПерСвед
    {
        /// <summary>
        /// Дата, на которую определена среднесписочная численность
        /// </summary>
        [XmlAttribute("ДатаСредСпЧисл")]
        public string ДатаСредСпЧисл { get; set; }

        /// <summary>
        /// Kept as text and read as a number only through СредняяЧисленностьРаботников.
        /// </summary>
        [XmlAttribute("КолРаб")]
        public string КолРаб { get; set; }
    }
}
