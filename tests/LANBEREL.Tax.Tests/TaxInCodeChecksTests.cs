/*
 * Runs two in-code control check classes over small hand-built XML declarations and asserts the
 * status of single checks by their number. Run and Status come from ZemndChecksTests through the
 * static using, so each test only supplies the format name, the check class to execute and the XML
 * text.
 */
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation;
using Xunit;
using static LANBEREL.Tax.Tests.ZemndChecksTests;

namespace LANBEREL.Tax.Tests
{
    public class TaxInCodeChecksTests
    {
        [Fact]
        public void Akctabak_CorrectDeclarationWithTwoOperations_PassesAnnexChecks()
        {
            // Product 450 with operations 10001 and 10006, each matched by its own annex 1 row.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл><Документ Период=\"01\"><АкцТабак>" +
                      "<РасчАкц><РасчАкцПТ КодПТ=\"450\"><АкцизПУ КодПок=\"40001\" СумАкциз=\"5800\"/>" +
                      "<ОперПТРФ КодПок=\"10001\" ОбъемПТ=\"100\" ИсчислАкциз=\"5000\" АкцизПУ=\"5000\"/>" +
                      "<ОперПТРФ КодПок=\"10006\" ОбъемПТ=\"20\" ИсчислАкциз=\"800\" АкцизПУ=\"800\"/></РасчАкцПТ></РасчАкц>" +
                      "<РасчАкцСП КодПТ=\"450\" КодПок=\"10001\" СумАкцизПТ=\"5000\" ОбъемРеалВсего=\"100\"/>" +
                      "<РасчАкцСП КодПТ=\"450\" КодПок=\"10006\" СумАкцизПТ=\"800\" ОбъемРеалВсего=\"20\"/>" +
                      "</АкцТабак></Документ></Файл>";
            // The format name and the check type go in together, and the returned results are then
            // queried one check number at a time.
            var results = Run("NO_AKCTABAK_1_168_00_05_01_01", typeof(NO_AKCTABAK_1_168_00_05_01_01_Check), xml);

            Assert.Equal(ControlCheckStatus.Success, Status(results, "2.9"));   // excise per matching pair
            // The СумАкциз of 5800 on the АкцизПУ row is exactly 5000 + 800, the АкцизПУ values of
            // the two ОперПТРФ rows.
            Assert.Equal(ControlCheckStatus.Success, Status(results, "2.25"));  // 5000 + 800 on 40001
            Assert.Equal(ControlCheckStatus.Success, Status(results, "2.26"));  // total not negative
            // There is no export row in the data, so this check has nothing to contradict.
            Assert.Equal(ControlCheckStatus.Success, Status(results, "3.3"));   // no export rows
        }

        [Fact]
        public void Usn_ReductionOnLine050_PassesCheck14()
        {
            // 020 = 500 with no tax computed in section 2.1: line 050 is expected to be 500.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл><Раздел1_1 Стр020=\"500\" Стр050=\"500\"/>" +
                      "<Документ><УСН><РасчНал1/></УСН></Документ></Файл>";
            var results = Run("NO_USN_1_030_00_05_04_01", typeof(NO_USN_1_030_00_05_04_01_Check), xml);

            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.4"));
        }
    }
}
