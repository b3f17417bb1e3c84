/*
 * Tests the report validation engine by building template and report XML in memory. Forms
 * assembles a one-section template with the chosen control rules, loads a report whose column 3
 * values are given by row, and runs Validate. The test classes then check how rules are evaluated
 * (missing cells, ranges, faults, conditions, period clauses and previous-period references), how
 * templates load and are schema-checked, row lookup from two threads at once, round trips and
 * encodings of report files, rule parse errors, and how input rows close by period. Template and
 * Report parse fresh XML on every call, so no two tests share loaded objects.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using Draveno.Cyrovel.Velbevo.DalmeVia;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;
using Draveno.Cyrovel.Velbevo.Reports;
using Draveno.Cyrovel.Velbevo.Reports.Templates;
using Xunit;

namespace Draveno.Cyrovel.Velbevo.Tests
{
    /// <summary>
    /// A quarterly template with one section (rows 1-3 of input, value column 3) and the given
    /// controls; reports for the 2nd quarter of 2023.
    /// </summary>
    internal static class Forms
    {
        /// <summary>
        /// Encodes the markup from Xml as UTF-8 bytes and loads it through the byte entry point, so
        /// each set of controls gives a freshly parsed template.
        /// </summary>
        public static WsrtTemplate Template(params string[] controls)
        {
            return WsrtTemplate.LoadFromBytes(Encoding.UTF8.GetBytes(Xml(controls)));
        }

        /// <summary>
        /// Column 1 is text and column 3 is the numeric column that every rule here reads. Rows 1
        /// to 3 are plain, while row 4 carries a pr_inp clause on &amp;NP that InputPeriodTests
        /// relies on. The control strings are joined in the order given, so a call with no
        /// arguments gives a template with no controls.
        /// </summary>
        public static string Xml(params string[] controls)
        {
            return
                "<metaForm code='1' idf='1' idp='4' name='Test' obj='okpo' OKUD='0601001' version='01-01-2023' shifr='t'>" +
                "<settings><sign>false</sign><validation>always</validation><notEmpty>true</notEmpty></settings>" +
                "<title><item field='okpo' name='ОКПО'/></title>" +
                "<sections><section code='1' name='Раздел 1'><columns>" +
                "<column code='1' type='B' name='Наименование'><default-cell column='1' format='C(100)' inputType='0'/></column>" +
                "<column code='3' type='Z' name='Всего'><default-cell column='3' format='N(10,2)' inputType='0'/></column>" +
                "</columns><rows>" +
                "<row code='1' type='F' name='Итого'/><row code='2' type='F' name='a'/><row code='3' type='F' name='b'/>" +
                "<row code='4' type='F' name='c' pr_inp='&amp;NP in (1, 2)'/>" +
                "</rows></section></sections>" +
                "<controls>" + string.Concat(controls) + "</controls><dics/></metaForm>";
        }

        /// <summary>
        /// Rule, condition and periodClause are escaped because they go into single-quoted
        /// attributes and may hold comparison signs and ampersands such as &amp;NP. The fault
        /// attribute is written only when a value is given, and it is not escaped. The id also
        /// becomes the error SourceName that the tests compare against.
        /// </summary>
        public static string Control(int id, string rule, string condition = "", string periodClause = "", string fault = null)
        {
            return string.Format("<control id='{0}' name='control {0}' rule='{1}' condition='{2}' periodClause='{3}' tip='1'{4}/>",
                id, Escape(rule), Escape(condition), Escape(periodClause), fault == null ? "" : " fault='" + fault + "'");
        }

        /// <summary>Values of column 3 by row code, e.g. Report(t, "10", "4", null) for rows 1-3.</summary>
        public static WsrReport Report(WsrtTemplate template, params string[] column3)
        {
            // Each non-null value becomes a row whose code is its 1-based position, so a null
            // leaves that cell out of the report. For example, ("10", null, "1") writes rows 1 and
            // 3 only.
            var rows = new StringBuilder();
            for (int i = 0; i < column3.Length; i++)
                if (column3[i] != null)
                    rows.AppendFormat("<row code='{0}'><col code='3'>{1}</col></row>", i + 1, column3[i]);
            // The okpo title item matches the template's title field, and every row goes into
            // section 1, the template's only section.
            var xml = "<report code='1' form='1' year='2023' period='402'><title><item name='okpo' value='12345678'/></title>" +
                      "<sections><section code='1'>" + rows + "</section></sections></report>";
            return WsrReport.LoadFromBytes(Encoding.UTF8.GetBytes(xml), template, true);
        }

        /// <summary>Ids of the controls that the report fails.</summary>
        public static string[] FailedControls(WsrtTemplate template, params string[] column3)
        {
            // The result's FailedControls must be empty, so only the Errors list decides the
            // outcome. Distinct keeps one id for each failing control however many errors it
            // raised, and the ids are sorted so they can be compared as arrays.
            var result = Report(template, column3).Validate();
            Assert.Empty(result.FailedControls);
            return result.Errors.Select(e => e.SourceName).Distinct().OrderBy(id => id).ToArray();
        }

        private static string Escape(string text)
        {
            // The ampersand is replaced first; replacing it after the others would turn the
            // entities just written into &amp;lt; and the like.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;");
        }
    }

    public class ReportControlTests
    {
        [Fact]
        public void Validate_RunsTheTemplateControlsOverTheReportData()
        {
            var template = Forms.Template(Forms.Control(1, "{[1][1][3]} = {[1][2][3]} + {[1][3][3]}"));

            // Row 1 must equal rows 2 plus 3. 10 = 4 + 6 holds, but 10 against 4 + 5 = 9 fails
            // with Left 10, Right 9 and Delta 1, reported at section 1, row 1, column "3".
            var holds = Forms.Report(template, "10", "4", "6").Validate();
            var fails = Forms.Report(template, "10", "4", "5").Validate();

            Assert.Empty(holds.Errors);
            var error = Assert.Single(fails.Errors);
            Assert.Equal("1", error.SourceName);
            Assert.Equal(1, error.Section);
            Assert.Equal(1, error.Row);
            Assert.Equal("3", error.Column);
            Assert.Equal(10d, error.Left);
            Assert.Equal(9d, error.Right);
            Assert.Equal(1d, error.Delta);
        }
    }

    public class TemplateLoadTests
    {
        [Fact]
        public void CellWithoutColumn_IsRejectedByTheSchemaCheck()
        {
            // Puts a cell element without a column attribute into row 2. Loading must then throw a
            // FormatException whose message starts with the schema-check heading.
            var xml = Forms.Xml().Replace("<row code='2' type='F' name='a'/>", "<row code='2' type='F' name='a'><cell format='N(10,2)'/></row>");

            var error = Assert.Throws<FormatException>(() => WsrtTemplate.LoadFromBytes(Encoding.UTF8.GetBytes(xml)));
            Assert.StartsWith("Ошибки при проверке формата шаблона", error.Message);
        }

        [Fact]
        public void RowRange_EndingBetweenRowCodes_KeepsTheRowsBelowItsEnd()
        {
            // With row 3 removed, the codes are 1, 2 and 4. The range 1 to 3 then ends on a code
            // no row has, yet rows 1 and 2 below that end are returned and row 4 is not.
            var xml = Forms.Xml().Replace("<row code='3' type='F' name='b'/>", "");

            var rows = WsrtTemplate.LoadFromBytes(Encoding.UTF8.GetBytes(xml)).Sections[0].GetValueRows("1", "3");

            Assert.Equal(new[] { "1", "2" }, rows);
        }

        [Fact]
        public void ValueRows_AskedForByTwoThreadsAtOnce_AreAllTheRowsForBoth()
        {
            // Enumerable.Range(5, 3000) adds codes 5 to 3004 to the four fixed rows, 3004 rows in
            // all, so building the value row list takes long enough for the two threads to
            // overlap.
            var xml = Forms.Xml().Replace("</rows>", string.Concat(Enumerable.Range(5, 3000).Select(i => "<row code='" + i + "' type='F' name='r'/>")) + "</rows>");
            var rows = WsrtTemplate.LoadFromBytes(Encoding.UTF8.GetBytes(xml)).Sections[0].Rows;

            for (int attempt = 0; attempt < 20; attempt++)
            {
                // Each attempt uses a new section over the same rows, so no attempt starts from a
                // section that an earlier one has already asked. The Barrier releases both
                // LongRunning tasks together, and each must count all 3004 rows; twenty attempts
                // make an overlap likely.
                var section = new WsrtSection { Rows = rows };
                var start = new System.Threading.Barrier(2);
                var both = Enumerable.Range(0, 2).Select(_ => System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    start.SignalAndWait();
                    return section.GetValueRows(null, null).Count;
                }, System.Threading.Tasks.TaskCreationOptions.LongRunning)).ToArray();

                Assert.Equal(new[] { 3004, 3004 }, both.Select(t => t.Result));
            }
        }
    }

    public class ControlRuleTests
    {
        [Fact]
        public void MissingCell_CountsAsZeroAgainstACell_ButIsNotCheckedAgainstAConstant()
        {
            // Row 2 is left out. Control 1 compares 10 with the missing cell, counts it as zero,
            // and fails with Delta 10 and a null Right. Control 2 compares the missing cell with
            // the constant 5 and raises no error.
            var template = Forms.Template(
                Forms.Control(1, "{[1][1][3]} = {[1][2][3]}"),
                Forms.Control(2, "{[1][2][3]} > 5"));

            var result = Forms.Report(template, "10", null, "1").Validate();

            var error = Assert.Single(result.Errors);
            Assert.Equal("1", error.SourceName);
            Assert.Null(error.Right);
            Assert.Equal(10d, error.Delta);
        }

        [Fact]
        public void RangeSumAndChainedComparison()
        {
            // 10 = 4 + 6 and 0 <= 4 <= 10 both hold. With row 2 at 11, the sum is 17 and 11 is
            // above row 1's 10, so both controls fail.
            var template = Forms.Template(
                Forms.Control(1, "{[1][1][3]} = sum({[1][2-3][3]})"),
                Forms.Control(2, "0 <= {[1][2][3]} <= {[1][1][3]}"));

            Assert.Empty(Forms.FailedControls(template, "10", "4", "6"));
            Assert.Equal(new[] { "1", "2" }, Forms.FailedControls(template, "10", "11", "6"));
        }

        [Fact]
        public void Fault_AllowsAGapUpToItsSize()
        {
            // With fault 1, the gap 10 - 9 = 1 passes but 10 - 8.5 = 1.5 does not. Control 2 has
            // no fault and fails in both cases.
            var template = Forms.Template(
                Forms.Control(1, "{[1][1][3]} = {[1][2][3]}", fault: "1"),
                Forms.Control(2, "{[1][1][3]} = {[1][2][3]}"));

            Assert.Equal(new[] { "2" }, Forms.FailedControls(template, "10", "9", "0"));
            Assert.Equal(new[] { "1", "2" }, Forms.FailedControls(template, "10", "8.5", "0"));
        }

        [Fact]
        public void TwoEmptyCells_AreEqual_AndNotUnequal()
        {
            // Only row 1 is given, so rows 2 and 3 are both empty: the equality holds and the
            // inequality fails.
            var template = Forms.Template(
                Forms.Control(1, "{[1][2][3]} = {[1][3][3]}"),
                Forms.Control(2, "{[1][2][3]} <> {[1][3][3]}"));

            Assert.Equal(new[] { "2" }, Forms.FailedControls(template, "10"));
        }

        [Fact]
        public void FoldBySecondSpecific_SumsInterleavedRowsIntoOneRowPerKey()
        {
            // Three keys share "1" and have one value column "3". Folding with 2 drops the middle
            // part of each key, so a and c, both ending in x, merge into 1,x with 1 + 4 = 5, and b
            // gives 1,y with 2, in order of first occurrence.
            var matrix = new RawMatrix<double>(1, new[] { new[] { "1", "a", "x" }, new[] { "1", "b", "y" }, new[] { "1", "c", "x" } }, new[] { "3" });
            matrix[0, 0] = 1; matrix[1, 0] = 2; matrix[2, 0] = 4;

            var folded = matrix.ColSpecNConvolution((a, b) => a.GetValueOrDefault() + b.GetValueOrDefault(), 2);

            Assert.Equal(new[] { "1,x", "1,y" }, folded.Rows.Select(r => string.Join(",", r)));
            Assert.Equal(new double?[] { 5, 2 }, new[] { folded[0, 0], folded[1, 0] });
        }

        [Fact]
        public void Condition_GatesTheRule()
        {
            // Row 1 holds 10. Control 1's condition (above 100) is false, so its rule is not
            // checked. Control 2's condition holds, and row 2's value of 4 is not 0, so it fails.
            var template = Forms.Template(
                Forms.Control(1, "{[1][2][3]} = 0", condition: "{[1][1][3]} > 100"),
                Forms.Control(2, "{[1][2][3]} = 0", condition: "{[1][1][3]} > 5"));

            Assert.Equal(new[] { "2" }, Forms.FailedControls(template, "10", "4", "6"));
        }

        [Fact]
        public void PeriodClause_RestrictsTheControlToItsPeriods()
        {
            // Each rule (10 = 0) fails whenever it runs. Only control 2 fails, so &NP here is 2: 2
            // is not in (1, 3), and "2 > 2 or 2 = 1" is false, which skips controls 1 and 3.
            var template = Forms.Template(
                Forms.Control(1, "{[1][1][3]} = 0", periodClause: "&NP in (1, 3)"),
                Forms.Control(2, "{[1][1][3]} = 0", periodClause: "&NP in (2)"),
                Forms.Control(3, "{[1][1][3]} = 0", periodClause: "&NP > 2 or &NP = 1"));

            Assert.Equal(new[] { "2" }, Forms.FailedControls(template, "10", "4", "6"));
        }

        [Fact]
        public void CrossPeriodControl_IsSkippedWithoutThePreviousReport()
        {
            // The pp reference reads a previous-period report, and none is supplied. Validate then
            // reports no error, and Run returns true with its out value discarded.
            var template = Forms.Template(Forms.Control(1, "{[1][1][3]} >= {pp[1][1][3]}"));

            Assert.Empty(Forms.FailedControls(template, "10", "4", "6"));
            Assert.True(template.Controls[0].Run(Forms.Report(template, "10"), out _));
        }
    }

    public class ReportFileTests
    {
        [Fact]
        public void Windows1251Report_WithAnIllegalCharacter_LoadsItsCyrillicText()
        {
            var xml = "<?xml version='1.0' encoding='windows-1251'?><report code='1' form='1' year='2023' period='402'>" +
                      "<title><item name='okpo' value='Ромашка\u0001'/></title><sections/></report>";

            var report = WsrReport.LoadFromBytes(Encoding.GetEncoding("windows-1251").GetBytes(xml), Forms.Template(), true);

            Assert.Equal("Ромашка", report.TitleItems["okpo"].Value);
        }

        [Fact]
        public void NewReport_SavedInTheOldPeriodFormat_LoadsBackItsPeriod()
        {
            var template = Forms.Template();

            var saved = new WsrReport(2023, 2, template).GetXmlBytes(true, false);

            Assert.Equal(2, WsrReport.LoadFromBytes(saved, template, true).PeriodNumber);
        }

        [Fact]
        public void SavedReport_LoadsBackItsValueCells()
        {
            var template = Forms.Template();

            var saved = Forms.Report(template, "10", "4").GetXmlBytes(false, false);

            Assert.Equal("4", WsrReport.LoadFromBytes(saved, template, true).Sections.GetByCode(1).Rows.GetByCode(2)[0].Cols.GetByCode("3").Value);
        }
    }

    public class ControlSyntaxTests
    {
        /// <summary>
        /// Parses a control element on its own, without a template. The rule goes into the
        /// attribute unescaped, so it must hold no single quote, &lt; or &amp;.
        /// </summary>
        private static ExpressionStateless Parse(string rule)
        {
            var document = new XmlDocument();
            document.LoadXml(string.Format("<control id='7' name='n' rule='{0}'/>", rule));
            return new ExpressionStateless(document.DocumentElement);
        }

        [Fact]
        public void SyntaxError_BlocksTheControlAndIsListed()
        {
            // "= =" stops the expression at the parsing stage: it is blocked and lists its errors,
            // and validating a report with that rule gives no error for control 1.
            var expression = Parse("{[1][1][3]} = = 1");

            Assert.Equal(Mode.Blocked, expression.Mode);
            Assert.Equal(ParserStage.Parsing, expression.Stage);
            Assert.False(expression.IsValid);
            Assert.NotEmpty(expression.Expr[ExpressionPart.Rule].Errors);
            Assert.True(Forms.Report(Forms.Template(Forms.Control(1, "{[1][1][3]} = = 1")), "10").Validate().Errors.All(e => e.SourceName != "1"));
        }

        [Theory]
        [InlineData("{[1][1][3]} + 1")]
        [InlineData("avg({[1][1][3]}) = 1")]
        [InlineData("round({[1][1][3]}) = 1")]
        public void ParsedButInvalidRule_FailsValidation(string rule)
        {
            // Each rule parses but is rejected at the validation stage with exactly one error. The
            // first has no comparison; the other two use avg and round.
            var expression = Parse(rule);

            Assert.Equal(ParserStage.Validate, expression.Stage);
            Assert.Equal(Mode.Blocked, expression.Mode);
            Assert.Single(expression.Expr[ExpressionPart.Rule].Errors);
        }

        [Fact]
        public void MissingRuleAttribute_Throws()
        {
            // The rule is a single space. Assert.Throws needs the exact type System.Exception, not
            // a derived one.
            var document = new XmlDocument();
            document.LoadXml("<control id='7' name='n' rule=' '/>");

            Assert.Throws<System.Exception>(() => new ExpressionStateless(document.DocumentElement));
        }
    }

    public class InputPeriodTests
    {
        [Fact]
        public void RowInactiveClause_ClosesTheRowInItsPeriods()
        {
            // Row 4's clause is &NP in (1, 2). Period 2 of 2023 gives no input columns, and period
            // 3 gives column 3.
            var row = Forms.Template().Sections[0].Rows.GetByCode(4);

            Assert.Empty(row.GetInputColumnsCodes(2023, 2));
            Assert.Equal(new[] { "3" }, row.GetInputColumnsCodes(2023, 3));
        }
    }
}
