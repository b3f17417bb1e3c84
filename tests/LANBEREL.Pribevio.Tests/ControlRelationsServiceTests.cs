/*
 * Runs the control relation checks on imported Pribevio 4 reports and on sick-leave sheets, using
 * the configuration loaded from the embedded resource. Report builds a document of a given form
 * version with a body written into its content. Sheet serializes a ResponseRow into a sheet's
 * content. The service picks its rules by form version and document kind, then reports one result
 * per rule with a status and a description.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using LANBEREL.Pribevio.ControlRelationships;
using LANBEREL.Pribevio.ControlRelationships.Config;
using LANBEREL.Pribevio.ControlRelationships.Services;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities.DisabiltySheet;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.Repository.Enums;
using Xunit;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// Control relations of imported reports and sick-leave sheets, run through the service with
    /// the configuration the module loads at start-up.
    /// </summary>
    public class ControlRelationsServiceTests
    {
        /// <summary>
        /// The configuration is an embedded resource. Its check types are created through
        /// Activator.CreateInstance.
        /// </summary>
        private const string ConfigResource = "LANBEREL.Pribevio.ControlRelationships.Configuration.ControlCheckConfiguration.xml";
        private const string MseReferralDate = "Дата направления в бюро МСЭ";

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test loads the
        /// configuration anew into its own service.
        /// </summary>
        private readonly ControlRelationsService _service =
            new ControlRelationsService(ControlChecksInfoXml.Load(ConfigResource, Activator.CreateInstance));

        [Fact]
        public void ImportedReportIsCheckedByTheRulesOfItsFormVersion()
        {
            // Version 0.93 has 77 rules. With RATE_MIS present none of them fails, and without it
            // exactly one fails: the rule numbered 6.
            var passed = _service.CheckRelationsFor(ImportReport("0.93", "RATE_MIS=\"0.2\"")).ToList();
            var failed = _service.CheckRelationsFor(ImportReport("0.93", "")).ToList();

            Assert.Equal(77, passed.Count);
            Assert.DoesNotContain(passed, r => r.CheckStatus == ControlCheckStatus.Error);
            var error = Assert.Single(failed, r => r.CheckStatus == ControlCheckStatus.Error);
            Assert.StartsWith("№6.", error.Description);
        }

        [Fact]
        public void FormVersionWithoutConfiguredChecksGivesNoResults()
        {
            // Neither report version 0.94 nor sheet version 1.00 has checks in the configuration,
            // so both give empty results rather than errors.
            Assert.Empty(_service.CheckRelationsFor(ImportReport("0.94", "")));
            Assert.Empty(_service.CheckRelationsFor(Sheet("1.00", new ResponseRow { lnState = "010" })));
        }

        [Fact]
        public void SickLeaveSheetInUnknownStateGivesOneError()
        {
            // State 100 is not one the rules know, so the whole check comes down to one error that
            // names the state.
            var result = Assert.Single(_service.CheckRelationsFor(Sheet("2.00", new ResponseRow { lnState = "100" })));

            Assert.Equal(ControlCheckStatus.Error, result.CheckStatus);
            Assert.Contains("неизвестный статус ЛН 100", result.Description);
        }

        [Theory]
        [InlineData("010", true, MseReferralDate + " не должно присутствовать", ControlCheckStatus.Error)]
        [InlineData("040", false, MseReferralDate + " должно присутствовать", ControlCheckStatus.Error)]
        [InlineData("060", true, MseReferralDate + " может присутствовать", ControlCheckStatus.NotChecked)]
        public void MseReferralDateDependsOnSheetState(string state, bool hasDate, string rule, ControlCheckStatus expected)
        {
            var results = _service.CheckRelationsFor(Sheet("2.00", new ResponseRow { lnState = state, mseDt1Specified = hasDate }));

            Assert.Equal(expected, Assert.Single(results, r => r.Description == rule).CheckStatus);
        }

        [Fact]
        public void EmployerPartIsRequiredOnlyWhenEmployerClosesTheSheet()
        {
            const string rule = "Место работы - наименование организации должно присутствовать";
            var results = _service.CheckRelationsFor(Sheet("2.00", new ResponseRow { lnState = "060" }));

            // The cast proves that sheet results carry the ForEmployer flag, which marks this rule
            // as one for the employer's part.
            var result = (IElnControlCheckResult)Assert.Single(results, r => r.Description == rule);
            Assert.Equal(ControlCheckStatus.Error, result.CheckStatus);
            Assert.True(result.ForEmployer);
        }

        [Fact]
        public void RulesOnTheAccidentDateAndOnTheContributionTotalsReadTheFiguresTheyName()
        {
            // The 0.8 report gives tax type 091, year 2010 and an accident count of 1, and rule
            // №88 reports an error on it. The 0.92 report gives quarter 3 and the figures 150, 50
            // and 100, and rule №61 succeeds on them.
            var v08 = _service.CheckRelationsFor(Report("0.8", "<TITLE TaxType=\"091\" YEAR_NUM=\"2010\"/><F4INF1 IT_ACC_NM=\"1\"/><F4INFO/>"));
            var v092 = _service.CheckRelationsFor(Report("0.92", "<TITLE QUART_NUM=\"3\"/><F4INFO T7R18C1=\"150\" T7R19C1=\"50\" T7R21C1=\"100\" T6R3C2=\"100\"/>"));

            Assert.Equal(ControlCheckStatus.Error, Assert.Single(v08, r => r.Description.StartsWith("№88.")).CheckStatus);
            Assert.Equal(ControlCheckStatus.Success, Assert.Single(v092, r => r.Description.StartsWith("№61.")).CheckStatus);
        }

        private static IDocument ImportReport(string version, string rateAttribute)
        {
            // An import report has an empty TITLE and an F4INFO element that carries only the
            // optional rate attribute.
            return Report(version, "<TITLE/><F4INFO " + rateAttribute + "/>");
        }

        private static IDocument Report(string version, string body)
        {
            // The document type is fixed to Pribevio 4, and the version decides which set of rules
            // applies.
            var document = new DocumentBuilder(new DocumentEntity(false))
                .SetTypeAndVersion(DocumentType.Pribevio4, version)
                .CreationDate(DateTime.Today)
                .Done();
            // The body is wrapped in the F4REPORT root element in the report namespace and written
            // as UTF-8 into the document's content.
            var content = Encoding.UTF8.GetBytes("<F4REPORT xmlns=\"http://fz122.pribevio.ru\">" + body + "</F4REPORT>");
            document.Content.Write(content, 0, content.Length);
            return document;
        }

        private static IDisabiltySheet Sheet(string version, ResponseRow row)
        {
            var sheet = new DisabiltySheetEntity { Version = version };
            // The serialized row becomes the sheet's content, and the sheet's Version chooses
            // between the 1.00 and 2.00 rules.
            new XmlSerializer(typeof(ResponseRow)).Serialize(sheet.Content, row);
            return sheet;
        }
    }
}
