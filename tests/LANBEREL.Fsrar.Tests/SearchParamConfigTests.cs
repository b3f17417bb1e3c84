/*
 * These tests deserialize an XML map into SearchParamConfig and ask SearchParamService for the INN
 * of a declaration stream. The map has one Xml group, valid for form version 4.31 and form numbers
 * 11 to 12, that reads the INN from the organization element. The default paths read the form
 * number, the version and the INN from the root. Each declaration carries two different INNs, so
 * the value returned shows which path was used.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    /// <summary>
    /// Where the values of an imported declaration are read: the paths of the form's group when
    /// its number and version fall within the group's ranges, the default paths otherwise.
    /// </summary>
    public class SearchParamConfigTests
    {
        /// <summary>
        /// A worked case: version 4.31 with form 11 falls in the group, while version 4.20, or form
        /// 43, falls back to the default InnNP path. The FormCode and FormVersion defaults point at
        /// the number and version the ranges are compared with.
        /// </summary>
        private const string Map =
            "<ParamsEngineConfig>" +
            "<Groups><Group type=\"Xml\"><Ranges VerForm=\"4.31\"><Range Start=\"11\" End=\"12\"/></Ranges>" +
            "<Params><ParamPath Name=\"InnNP\" Path=\"Файл/Документ/Организация/@ИННОрг\"/></Params></Group></Groups>" +
            "<DefaultParamsPathes><DefaultGroup GroupName=\"Xml\">" +
            "<DefaultParamGroup ParamName=\"FormCode\"><DefaultPath Value=\"Файл/ФормаОтч/@НомФорм\"/></DefaultParamGroup>" +
            "<DefaultParamGroup ParamName=\"FormVersion\"><DefaultPath Value=\"Файл/@ВерсФорм\"/></DefaultParamGroup>" +
            "<DefaultParamGroup ParamName=\"InnNP\"><DefaultPath Value=\"Файл/@ИНН\"/></DefaultParamGroup>" +
            "</DefaultGroup></DefaultParamsPathes>" +
            "</ParamsEngineConfig>";

        /// <summary>
        /// The config is deserialized again on each call, and the declaration is encoded as UTF-8
        /// so the Cyrillic element names match the map's paths.
        /// </summary>
        private static object Inn(string declaration)
        {
            var config = (SearchParamConfig)new XmlSerializer(typeof(SearchParamConfig)).Deserialize(new StringReader(Map));
            return new SearchParamService(config).GetParamValue(new MemoryStream(Encoding.UTF8.GetBytes(declaration)), FsrarReportParams.INN_NP);
        }

        [Fact]
        public void AFormWithinTheGroupsRanges_IsReadByTheGroupsPath()
        {
            Assert.Equal("7701000001", Inn("<Файл ВерсФорм=\"4.31\" ИНН=\"0000000000\"><ФормаОтч НомФорм=\"11\"/><Документ><Организация ИННОрг=\"7701000001\"/></Документ></Файл>"));
        }

        [Fact]
        public void AnotherVersionOrForm_IsReadByTheDefaultPath()
        {
            Assert.Equal("7702000002", Inn("<Файл ВерсФорм=\"4.20\" ИНН=\"7702000002\"><ФормаОтч НомФорм=\"11\"/><Документ><Организация ИННОрг=\"7701000001\"/></Документ></Файл>"));
            // Form 43 is outside the range 11 to 12. This declaration has no organization element
            // at all, so only the default path can supply the value.
            Assert.Equal("7702000002", Inn("<Файл ВерсФорм=\"4.31\" ИНН=\"7702000002\"><ФормаОтч НомФорм=\"43\"/></Файл>"));
        }
    }
}
