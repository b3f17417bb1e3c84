/*
 * Checks one deserialized quarterly report against a fixed series of numbered consistency rules
 * and returns one status per rule. Execute deserializes the stream and places the title page,
 * Раздел1, Раздел2, the optional tables 3.1 and 4.3 and СКЕ in locals. It then precomputes totals
 * and derived cells, with blank cells mostly counted as zero. The rules run in file order, and
 * each picks Success, Error or NotChecked from an applicability test followed by a comparison.
 * Many rules share these locals, the code on the title page and the quarter's first month held in
 * format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.ControlRelationships;
using LANBEREL.Pribevio.DocumentObjectModel;
using LANBEREL.Utility.Extensions;
using DocumentCheckStatus = LANBEREL.Pribevio.ControlRelationships.ControlCheckStatus;

namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
	internal partial class Pribevio4_08_Checks	:	AbstractDocumentCheck
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Pribevio4_08_Checks() {
		}


		/// <summary>
		/// Deserializes the report and runs the numbered consistency rules over the title page,
		/// sections and tables. Output is one result per rule in rule order, or the results so far
		/// plus one Error if an exception stops the run.
		/// </summary>
		public override IEnumerable<IControlCheckResult> Execute(System.IO.Stream documentContent)
		{
			// Each rule below appends exactly one entry (Success, Error or NotChecked) in the
			// order the rules appear, so a run without exception always yields the same number of
			// results.
			List<IControlCheckResult> checkResults = new List<IControlCheckResult>();
			try
			{

				// A document that cannot be deserialized throws here, and the catch reports it as
				// a single Error with no rule results.
				IFSS4_08 Pribevio4_08 = this.Deserialize<PRIBEVIO4_08>(documentContent);

				// t1 is the title page. Its code part 1, Период and КалендарныйГод decide which
				// rules apply, and its headcounts feed rules 1 and 80. Nothing in this method
				// tests t1 for null before its members are read.
				var t1 = Pribevio4_08.ТитульныйЛист;
				// t2 holds Раздел1. Tables 1, 2, 3, 4, 4.1 and 4.2 are read from it, and so is the
				// OKVED code of rules 3 and 4.
				var t2 = Pribevio4_08.Раздел1;
				// t3 holds Раздел2. Tables 5 to 10, the OKVED code of rule Р2.1 and the two
				// headcounts used by the Р2 rules are read from it.
				var t3 = Pribevio4_08.Раздел2;
				// Tables 3.1 and 4.3 are read through Раздел1. A document without Раздел1 throws
				// here and yields only the catch's Error, so past this point t2 is never null.
				var t3_1 = t2.Табл31;
				var t3_3 = t2.Табл43;
				// t4 holds СКЕ. It is read only once, as a presence test in rule Р2.1.
				var t4 = Pribevio4_08.СКЕ;

				// Blank cells become zero in derived values, so a missing cell counts as 0 in
				// every sum. Rules that must tell blank from zero test the raw property against
				// null instead.
				int t1_1_value = t1.ЧисленностьРаботников ?? 0;
				// t1_2_value is read only by rule 1, and t1_1_value above only by rule 80, so
				// changing how a blank count is treated here affects those two rules alone.
				int t1_2_value = t1.ИзНихЖенщин ?? 0;
				// Table 1 row 9 column 3, with blank as 0. The derived row 10 below starts from
				// it, and rule 23 adds it to t13 on the left side of its balance.
				double  t1_3_value = t2.Т1стр9гр3 ?? 0;
				// Row 10 of table 1 is derived rather than read: row 9 minus row 11. Example: row
				// 9 = 500 and row 11 = 120 give 380. Rule 15 tests this value.
				double t2_1_value = t1_3_value  - (t2.Т1стр11гр3 ?? 0);
				// t2_2_value is a scratch difference. Rules 13.1, 14, 21.1, 23 and 49 each
				// overwrite it before testing it against ±0.01, so no rule sees a value left by an
				// earlier one.
				double t2_2_value = 0;
				// The zeros given in these declarations to t2_3_value, t3_1_value, t3_2_value,
				// t3_3_value, t4_2_value and t4_3_value are all overwritten in the derived block
				// below, before any rule reads them.
				double t2_3_value = 0;
				double t3_1_value = 0;
				double t3_2_value = 0;
				double t3_3_value = 0;
				double t4_2_value = 0;
                double t4_3_value = 0;

				// Row 15 total: the start-of-period value plus months 1, 2 and 3. Rule 15 and sum2
				// both use it.
				t2_3_value = ((t2.Т1стр15гр3НачОтП ?? 0) + (t2.Т1стр15гр31мес ?? 0)
							+ (t2.Т1стр15гр32мес ?? 0) + (t2.Т1стр15гр33мес ?? 0));

				// Row 16 total, built like row 15 from the start-of-period value and the three
				// months. sum2 adds it, and rule 16 applies only when it is 0. Example: 10 + 5 + 0
				// + 5 = 20, which keeps rule 16 NotChecked.
				t3_3_value = ((t2.Т1стр16гр3НачОтП ?? 0) + (t2.Т1стр16гр31мес ?? 0)
							+ (t2.Т1стр16гр32мес ?? 0) + (t2.Т1стр16гр33мес ?? 0));

				// Row 2 month values, which rules 8.1–8.27 compare against the recomputed
				// contribution.
				double t1_2_m1 = (t2.Т1стр2гр11мес ?? 0);
				// Table 1 row 1 column 3, with blank as 0. It is the first term of t13, and no
				// rule reads it on its own.
				t4_3_value = (t2.Т1стр1гр3 ?? 0);
				// Months 2 and 3 of row 2, with blanks as 0. sum3 adds them, and the second- and
				// third-month 8.x rules each compare one of them with its recomputed amount.
				double t1_2_m2 = (t2.Т1стр2гр12мес ?? 0);
				double t1_2_m3 = (t2.Т1стр2гр13мес ?? 0);

				// sum2 stands for row 18 in rules 13, 21 and 23. It adds row 12, all parts of rows
				// 15 and 16, and row 17. Example: 400 + 100 + 50 + 0 = 550.
				var sum2 = (t2.Т1стр12гр3 ?? 0) + t2_3_value + t3_3_value  + (t2.Т1стр17гр3 ?? 0);

				// Row 2 total: the start-of-period value plus the three month values read above.
				var sum3 = (t2.Т1стр2гр1НачРасП ?? 0) + t1_2_m1
							+ t1_2_m2 + t1_2_m3;

				// Row 3 total over the start of period and months 1 to 3, with blanks as 0. It is
				// used only as a term of t13. Example: 0 + 10 + 5 + 5 = 20.
				double ttt = (t2.Т1стр3гр1НачОтП ?? 0) + (t2.Т1стр3гр11мес ?? 0)
							+ (t2.Т1стр3гр12мес ?? 0) + (t2.Т1стр3гр13мес ?? 0);

				// Table 1 row 4 column 3, with blank as 0, a term of t13.
				t3_2_value = (t2.Т1стр4гр3 ?? 0);

				// Row 5 total over the start of period and months 1 to 3, with blanks as 0. It is
				// added only into t13.
				double t2_5_value = (t2.Т1стр5гр1НачОтП ?? 0) + (t2.Т1стр5гр11мес ?? 0)
							+ (t2.Т1стр5гр12мес ?? 0) + (t2.Т1стр5гр13мес ?? 0);

				// Row 6 total, built the same way and also added only into t13.
				double t2_6_value = (t2.Т1стр6гр1НачОтП ?? 0) + (t2.Т1стр6гр11мес ?? 0)
							+ (t2.Т1стр6гр12мес ?? 0) + (t2.Т1стр6гр13мес ?? 0);

				// Table 1 row 7 column 3, with blank as 0, the last term of t13.
				t4_2_value = (t2.Т1стр7гр3 ?? 0);

				// t13 stands for row 8 in rules 13, 21 and 23. It adds rows 1, 4 and 7 plus all
				// parts of rows 2, 3, 5 and 6. Example: 300 + 200 + 0 + 20 + 0 + 0 + 30 = 550. It
				// is summed once here, so later reassignments of t3_2_value do not change it.
				var t13 = t4_3_value + sum3 + ttt + t3_2_value + t2_5_value + t2_6_value + t4_2_value;

				// Table 1 row 11 column 3, with blank as 0. Rule 14 adds it to the derived row 10,
				// and rule 16 requires it to be 0 when rows 14 and 16 are empty or zero.
				double t1_1 = t2.Т1стр11гр3 ?? 0;
				// Row 13 is derived as row 12 minus row 14, e.g. 500 − 200 = 300. Rules 15 and 17
				// use this value in place of row 13.
				double t2_4_3_value = (t2.Т1стр12гр3 ?? 0) - (t2.Т1стр14гр3 ?? 0);
				// Table 1 row 20 column 3, with blank as 0. It is the smaller side of rule 22.
				double t3_6_1 = t2.Т1стр20гр3 ?? 0;
				// Table 1 row 19 column 3, with blank as 0. Rules 21.1, 21.2, 22 and 23 all read
				// it, so in each of them a blank row 19 behaves exactly like 0.
				double t3_6_2 = t2.Т1стр19гр3 ?? 0;
				// Table 2 row 4 column 1, with blank as 0. Rule 31 compares it with row 3.
				double t1_2_1 = t2.Т2стр4гр1 ?? 0;
				// Table 2 row 3 column 1, with blank as 0. Rule 29 requires it to be 0 when table
				// 3.1 gives 0, and rule 31 uses it as the upper bound for row 4.
				double t1_2_3 = t2.Т2стр3гр1 ?? 0;
				// Table 2 row 3 columns 3 and 4, with blanks as 0. Rules Т2.7 and 30 test them
				// against 0, and column 3 is also the upper bound in rule 32.
				double t1_2_3_1 = t2.Т2стр3гр3 ?? 0;
				double t1_2_3_2 = t2.Т2стр3гр4 ?? 0;
				// Table 5 row 7 column 5, read from Раздел2 rather than Раздел1. It is the right
				// side of rule 47.
				double t1_2_5_2 = t3.Т5стр7гр5 ?? 0;
				// Table 2 column 5 of rows 11, 12 and 13, with blanks as 0. Rule 44 checks row 11,
				// rule 46 ties row 13 to row 12, and rule 47 checks row 13 against table 5.
				double t1_2_5_3 = t2.Т2стр11гр5 ?? 0;
				double t1_2_5_4 = t2.Т2стр12гр5 ?? 0;
				double t1_2_5_5 = t2.Т2стр13гр5 ?? 0;
				// Table 2 rows 10 and 11 of column 5 together. Rule 42 compares this with table 5
				// rows 4 and 5 over columns 8, 11 and 17.
				double t1_2_4_2 = (t2.Т2стр10гр5 ?? 0) + (t2.Т2стр11гр5 ?? 0);

				// Table 3 row 1 column 4, the month-1 figure, with blank as 0. Rule 49 adds it to
				// the other two months, and the derived row 4 for month 1 starts from it.
				double t1_4_1 = t2.Т3стр1гр4 ?? 0;

				// Table 3 row 1 column 5, the month-2 figure. The derived row 4 for month 2 starts
				// from it.
				double t1_4_2 = t2.Т3стр1гр5 ?? 0;
				// Table 3 rows 1 and 2 of column 3, the period totals, with blanks as 0. They are
				// the first operands of the derived row 4 below and the left sides of rules 49 and
				// 51.
				double t2_4_1 = t2.Т3стр1гр3 ?? 0;
				double t2_4_2 = t2.Т3стр2гр3 ?? 0;

				// Row 4 column 3 of table 3 is derived as row 1 minus row 2 minus row 3. All
				// operands are non-nullable doubles, so the value is never null, and rules 54, 55,
				// 59 and 63 run whenever their other conditions hold.
				double? t3_4_3 = t2_4_1 - t2_4_2 - (t2.Т3стр3гр3 ?? 0);

				// Table 3 row 2 column 4. It is subtracted in the month-1 row 4 and summed in rule
				// 51.
				double t2_4_4 = t2.Т3стр2гр4 ?? 0;

				// Row 4 for month 1 (column 4) is row 1 − row 2 − row 3 of that column, e.g. 1000
				// − 200 − 50 = 750. Columns 5 and 6 below follow the same pattern for months 2 and
				// 3. Rules 8.x use these as the contribution base.
				double t3_4_4 = t1_4_1 - t2_4_4 - (t2.Т3стр3гр4 ?? 0);

				// Row 2 column 5, used the same way for month 2.
				double t2_4_5 = t2.Т3стр2гр5 ?? 0;

				// Row 4 for month 2, e.g. 900 − 100 − 0 = 800. The second-month 8.x rules use it
				// as their base.
				double t3_4_5 = t1_4_2 - t2_4_5 - (t2.Т3стр3гр5 ?? 0);

				// Table 3 row 1 column 6, the month-3 figure. Rule 49 adds it as the third month,
				// and the derived row 4 for month 3 starts from it.
				double t2_4_6 = t2.Т3стр1гр6 ?? 0;

				// Row 2 column 6. It is subtracted in the month-3 row 4 and summed in rule 51.
				double t2_4_7 = t2.Т3стр2гр6 ?? 0;

				// Row 4 for month 3, e.g. 1200 − 0 − 200 = 1000. The third-month 8.x rules use it
				// as their base, and rule 55 adds all three months.
				double t3_4_6 = t2_4_6 - t2_4_7 - (t2.Т3стр3гр6 ?? 0);


				// Table 3 row 5 column 3, with blank as 0. Rule 57 requires it to be 0 for every
				// filled code other than 141.
				double f1_1 = t2.Т3стр5гр3 ?? 0;
				// Table 3 row 6 column 3, with blank as 0. Rules 60 to 63 test it.
				double f1_2 = t2.Т3стр6гр3 ?? 0;
				// Row 5 for months 1, 2 and 3 (columns 4, 5 and 6). Rules 8.19 to 8.21 take them
				// out of the code-141 base. Example: a base of 750 with 50 in row 5 and 0 in row 8
				// gives 2.9% of 700 = 20.3.
				double f1_3 = t2.Т3стр5гр4 ?? 0;
				double f1_4 = t2.Т3стр5гр5 ?? 0;
				double f1_5 = t2.Т3стр5гр6 ?? 0;
				// Row 6 for months 1, 2 and 3. Rules 8.16 to 8.18 take them out of the code-131
				// base, and rule 62 sums them.
				double f2_1 = t2.Т3стр6гр4 ?? 0;
				double f2_2 = t2.Т3стр6гр5 ?? 0;
				double f2_3 = t2.Т3стр6гр6 ?? 0;
				// Row 7 column 3 and its three months. Rules 64 to 68 test column 3, rule 66 sums
				// the months, and rules 8.22 to 8.24 take the months out of the code-171 base.
				double f3_1 = t2.Т3стр7гр3 ?? 0;
				double f3_2 = t2.Т3стр7гр4 ?? 0;
				double f3_3 = t2.Т3стр7гр5 ?? 0;
				double f3_4 = t2.Т3стр7гр6 ?? 0;

				// Table 3.1 may be absent; its row 1 column 5 then counts as 0, and that makes
				// rules 29, Т2.7 and 30 apply.
				t3_1_value = t3_1.IsNotNull() ? (t3_1.Т31стр1гр5 ?? 0) : 0;

				// Table 3 row 8 column 3, with blank as 0. Rule 69 wants it to be 0 when table 3.1
				// is absent, and rule 71 bounds it by the derived row 4.
				double f4_1 = t2.Т3стр8гр3 ?? 0;

				// Row 8 for months 3, 1 and 2 (columns 6, 4 and 5). In rules 8.1 to 8.6 and 8.10
				// to 8.24, this part of the month's base is taken at 1.8% instead of the main
				// rate.
				double f4_6 = t2.Т3стр8гр6 ?? 0;
				double f4_4 = t2.Т3стр8гр4 ?? 0;
				double f4_5 = t2.Т3стр8гр5 ?? 0;

				// Table 4 rows 1 to 3, columns 3 and 4, with blanks as 0. Rules 72 to 77 want all
				// six to be 0 for filled codes other than 091, and rules 78 to 84 set lower bounds
				// on them for code 091.
				double t31_1_1 = t2.Т4стр1гр3 ?? 0;
				double t31_1_2 = t2.Т4стр1гр4 ?? 0;
				double t31_2_1 = t2.Т4стр2гр3 ?? 0;
				double t31_2_2 = t2.Т4стр2гр4 ?? 0;
				double t32_1_1 = t2.Т4стр3гр3 ?? 0;
				double t32_1_2 = t2.Т4стр3гр4 ?? 0;
				// Table 4.1 rows 1 and 2 of column 3, with blanks as 0, for rules 89 to 93.
				double t41_1_1 = t2.Т41стр1гр3 ?? 0;
				double t41_1_2 = t2.Т41стр2гр3 ?? 0;
				// Table 4.2 rows 1 to 4, columns 3 and 4, with blanks as 0. Rules 94 to 101 want
				// each to be 0 unless the code is 151, and rules 102.2 and 103 compare row 1 with
				// rows 2 to 4 added together.
				double t42_1_1 = t2.Т42стр1гр3 ?? 0;
				double t42_1_2 = t2.Т42стр1гр4 ?? 0;
				double t42_2_1 = t2.Т42стр2гр3 ?? 0;
				double t42_2_2 = t2.Т42стр2гр4 ?? 0;

				double t42_3_1 = t2.Т42стр3гр3 ?? 0;

				double t42_3_2 = t2.Т42стр3гр4 ?? 0;

				double t42_4_1 = t2.Т42стр4гр3 ?? 0;

				double t42_4_2 = t2.Т42стр4гр4 ?? 0;

				// Table 4.3 may be absent; its month columns 7, 8 and 9 then count as 0.
				double t43 = t3_3.IsNotNull() ? (t3_3.Т43гр7 ?? 0) : 0;
				// Column 8 for month 2, with blank as 0. Rule 110 tests it.
				double t43_1 = t3_3.IsNotNull() ? (t3_3.Т43гр8 ?? 0) : 0;
				// Column 9 for month 3, with blank as 0. Rule 111 tests it.
				double t43_2 = t3_3.IsNotNull() ? (t3_3.Т43гр9 ?? 0) : 0;

				// Table 5 row 1 total over columns 8, 11, 14, 17 and 20. Rule 24 matches it
				// exactly against table 2 row 1 column 5.
				double t51_1 = ((t3.Т5стр1гр8 ?? 0) + (t3.Т5стр1гр11 ?? 0) + (t3.Т5стр1гр14 ?? 0)
							+ (t3.Т5стр1гр17 ?? 0) + (t3.Т5стр1гр20 ?? 0));

				// Table 5 row 2 total over columns 8, 11, 17 and 20, without column 14. Rule 34
				// matches it exactly.
				double t51_2 = ((t3.Т5стр2гр8 ?? 0) + (t3.Т5стр2гр11 ?? 0) + (t3.Т5стр2гр17 ?? 0)
							+ (t3.Т5стр2гр20 ?? 0));

				// Table 5 row 3 of columns 6, 9 and 15, and the matching rows 4 and 5, with blanks
				// as 0. Rules 112 to 122 compare row 3 with rows 4 and 5 column by column.
				double t51_3_6 = (t3.Т5стр3гр6 ?? 0);
				double t51_3_9 = (t3.Т5стр3гр9 ?? 0);
				double t51_3_15 = (t3.Т5стр3гр15 ?? 0);
				double t51_4_6 = (t3.Т5стр4гр6 ?? 0);
				double t51_4_9 = (t3.Т5стр4гр9 ?? 0);
				double t51_4_15 = (t3.Т5стр4гр15 ?? 0);
				double t51_5_6 = (t3.Т5стр5гр6 ?? 0);
				double t51_5_9 = (t3.Т5стр5гр9 ?? 0);
				double t51_5_15 = (t3.Т5стр5гр15 ?? 0);
				// Rows 4 and 5 of column 8 together. Columns 11 and 17 follow, and t51_4_5_0 adds
				// the three pairs.
				double t51_4_8_5_8 = ((t3.Т5стр4гр8 ?? 0) + (t3.Т5стр5гр8 ?? 0));

				double t51_4_11_5_11 = ((t3.Т5стр4гр11 ?? 0) + (t3.Т5стр5гр11 ?? 0));

				double t51_4_17_5_17 = ((t3.Т5стр4гр17 ?? 0) + (t3.Т5стр5гр17 ?? 0));

				// Table 5 rows 4 and 5 combined over columns 8, 11 and 17. Rule 42 requires exact
				// equality with t1_2_4_2.
				double t51_4_5_0 = t51_4_8_5_8 + t51_4_11_5_11 + t51_4_17_5_17;


				// Table 6 row 2 columns 3 to 6, with blanks as 0. Rule Р2.6 needs column 3 to
				// equal columns 4 to 6 added together in the first quarter.
				double t62_3_0 = (t3.Т6стр2гр3 ?? 0);
				double t62_4_0 = (t3.Т6стр2гр4 ?? 0);
				double t62_5_0 = (t3.Т6стр2гр5 ?? 0);
				double t62_6_0 = (t3.Т6стр2гр6 ?? 0);
				// Table 6 row 3 columns 3 to 6, with blanks as 0. Column 3 is checked three ways:
				// for the first-quarter sum in Р2.7, for >= 0, and as the upper bound of row 4 in
				// Р2.10.
				double t63_0 = (t3.Т6стр3гр3 ?? 0);
				double t63_1 = (t3.Т6стр3гр4 ?? 0);
				double t63_2 = (t3.Т6стр3гр5 ?? 0);
				double t63_3 = (t3.Т6стр3гр6 ?? 0);
				// Table 6 row 4 columns 3 to 6, with blanks as 0. Column 3 is checked for >= 0,
				// for the first-quarter sum, against row 3, and against 0 when t62_4_0_0 is 0.
				double t64_1_0 = (t3.Т6стр4гр3 ?? 0);
				double t64_2_0 = (t3.Т6стр4гр4 ?? 0);
				double t64_3_0 = (t3.Т6стр4гр5 ?? 0);
				double t64_4_0 = (t3.Т6стр4гр6 ?? 0);

				// Table 5 row 5 over columns 8, 11 and 16. Rule 44 matches it exactly against
				// table 2 row 11 column 5.
				double t51_5_0 = (t3.Т5стр5гр8 ?? 0) + (t3.Т5стр5гр11 ?? 0) + (t3.Т5стр5гр16 ?? 0);

				// Two headcounts as ints, with blank as 0. t62_4_0_0 decides rule Р2.2 and the
				// later check that table 6 row 4 is 0. t62_5_0_0 decides rules Р2.3, Р2.28 and
				// Р2.29.
				int t62_4_0_0 = (t3.Т6числРабИнвалид ?? 0);
				int t62_5_0_0 = (t3.Т6числРабОпасПрФакт ?? 0);

				// Table 7 row 2 column 3 at the start of the period, with blank as 0. Rule Р2.10
				// wants it to be 0 in the first quarter.
				var t7_1_2 = t3.Т7стр2гр3НачОтПер ?? 0;

				// No ?? 0 here: lifted addition makes the total null if any of the four parts is
				// blank. The == 0 test in rule Р2.15 is then false, and that rule reports
				// NotChecked.
				var t7_1_16 = t3.Т7стр16НачОтчПер + t3.Т7стр16Мес1 + t3.Т7стр16Мес2
								+ t3.Т7стр16Мес3;

				// The four parts of table 7 row 15, with blanks as 0. Rule Р2.16 tests the
				// start-of-period part alone, and t7_6 below adds all four.
				var t7_6_1 = t3.Т7стр15НачОтчПер ?? 0;
				var t7_6_2 = t3.Т7стр15Мес1 ?? 0;
				var t7_6_3 = t3.Т7стр15Мес2 ?? 0;
				var t7_6_4 = t3.Т7стр15Мес3 ?? 0;
				// Table 7 row 15: start of period plus months 1 to 3. Rule Р2.19 compares it with
				// t8_4 within ±0.01.
				var t7_6 = (t7_6_1 + t7_6_2 + t7_6_3 + t7_6_4);

				// Table 7 rows 19 and 20 of column 3, with blanks as 0. Rule Р2.18 requires row 20
				// not to exceed row 19.
				var t83_1 = t3.Т7стр19гр3 ?? 0;
				var t83_2 = t3.Т7стр20гр3 ?? 0;
				// Table 8 column 4 of rows 1, 4, 7 and 9, with blanks as 0. They are added
				// together below.
				var t8_4_4 = (t3.Т8стр1гр4) ?? 0;

				var t8_4_10 = (t3.Т8стр4гр4) ?? 0;

				var t8_4_13 = (t3.Т8стр7гр4) ?? 0;

				var t8_4_15 = (t3.Т8стр9гр4) ?? 0;

				// Table 8 column 4 of rows 1, 4, 7 and 9.
				var t8_4 = (t8_4_4 + t8_4_10 + t8_4_13 + t8_4_15);

				// Table 9 rows 1, 3 and 5 of column 3, with blanks as 0, for rule Р2.24.
				var t9_1_1 = (t3.Т9стр1гр3) ?? 0;
				var t9_2_1 = (t3.Т9стр3гр3) ?? 0;
				var t9_3_1 = (t3.Т9стр5гр3) ?? 0;
				// Table 10 row 2 columns 7 and 8, with blanks as 0. Rule Р2.27 compares them, and
				// rules Р2.28 and Р2.29 tie column 7 to t62_5_0_0.
				var t10_1_1 = (t3.Т10стр2гр7) ?? 0;
				var t10_1_2 = (t3.Т10стр2гр8) ?? 0;

				int format = 1;

				// format is the first month of the reporting quarter: "03" → 1, "06" → 4, "09" →
				// 7, "12" → 10. Any other value, null included, keeps 1. The month windows in
				// rules 8.10–8.15 and 109–111 all depend on this mapping.
				switch (Pribevio4_08.ТитульныйЛист.Период)
				{
					case "03":
							format = 1;
							break;
					case "06":
							format = 4;
							break;
					case "09":
							format = 7;
							break;
					case "12":
							format = 10;
							break;
					default:
							break;
				}

				// From here on, each rule first sets message and then passes that same text to
				// whichever of Success, Error or NotChecked it picks.
				var message = @"№1. Показатель ""из них: женщин"" ≤ Показатель""Среднесписочная численность работников""";

				// Braceless nesting: each else binds to the nearest unmatched if, as indented. A
				// blank headcount gives NotChecked, while a blank women count counts as 0 and
				// passes.
				if (t1.ЧисленностьРаботников != null)
					if (t1_2_value <= t1.ЧисленностьРаботников)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№2.1. Показатель ""шифр страхователя 2 часть"" = 01, eсли Показатель ""шифр страхователя 1 часть"" =  121,151, 161 ";

				// Part codes are compared as exact strings, so "121" and " 121" differ. Both parts
				// must be non-empty, or the rule reports NotChecked.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && !t1.ШифрСтрахователяЧ2.IsNullEmpty())
					if (t1.ШифрСтрахователяЧ1 == "121" || t1.ШифрСтрахователяЧ1 == "151" || t1.ШифрСтрахователяЧ1 == "161")
						if (t1.ШифрСтрахователяЧ2 == "01")
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№2.2. Показатель ""шифр страхователя 2 часть"" = 02, eсли Показатель ""шифр страхователя 1 часть"" =  141";



				// Same shape as rule 2.1, for code 141 alone: part 2 must then be exactly "02".
				// Any other filled code, or a blank in either part, gives NotChecked.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && !t1.ШифрСтрахователяЧ2.IsNullEmpty())
					if (t1.ШифрСтрахователяЧ1 == "141")
						if (t1.ШифрСтрахователяЧ2 == "02")
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№3.1. Показатель ""Р1. код по ОКВЭД"" обязательно к заполнению, eсли Показатель ""шифр страхователя 1 часть"" =  121,151 ";

				// For codes 121 and 151, the OKVED code of Раздел1 must be filled. A blank code
				// part 1, or any other code, gives NotChecked.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t2.IsNotNull())
					if (t1.ШифрСтрахователяЧ1 == "121" || t1.ШифрСтрахователяЧ1 == "151")
						if (!t2.Т1кодПоОКВЭД.IsNullEmpty())
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));

				// For a filled code other than 121 or 151 this always gives Success; the OKVED
				// field is not read.
				message = @"№3.1. Показатель ""Р1. код по ОКВЭД"" не  обязательно к заполнению, eсли Показатель ""шифр страхователя 1 часть"" не равен  121,151 ";

				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t2.IsNotNull())
					if (t1.ШифрСтрахователяЧ1 != "121" && t1.ШифрСтрахователяЧ1 != "151")
						checkResults.Add(Success(message));
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));

				// Split on '/' into the OKVED codes allowed by rule 4. Array Contains uses ordinal
				// string equality, so "15.1" does not match "15.11" or "15.1 ". A null code never
				// matches and gives an Error.
				var t4_1_code =
					"15.1/15.2/15.3/15.4/15.5/15.6/15.7/15.8/15.98/17/18/19/20/24/25/26/28/29/30/31/32/33/34/35/36.1/36.4/36.5/73/80/85/92.61/92.62/37/45/50.2/90/60/61/62/63/64/93/21/36.3/36.6/52.7/70.32/92.1/92.51/92.52/92.53/72/52.31/52.32/27.33/27.34";
				var codes = t4_1_code.Split('/');

				message = @"№4. Показатель ""Р1. код по ОКВЭД"" принадлежит множеству кодов, перечисденных в приложении к т.4.1 , eсли Показатель ""шифр страхователя 1 часть"" =  121";

				// Only code 121 is matched against the list. Example: "15.98" passes and "15.9"
				// fails, since an entry must match the whole code.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t2.IsNotNull())
					if (t1.ШифрСтрахователяЧ1 == "121")
						if (codes.Contains(t2.Т1кодПоОКВЭД))
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№8.1. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" = (2.0% *(Т3 стр4 гр 4 - Т3 стр8 гр 4))+(1.8% *Т3 стр8 гр 4)+Y , eсли Показатель ""шифр страхователя 1 часть"" =  051, 101";

				// t2_1_1 to t2_1_3 are reused by every later 8.x group. Each rule assigns before
				// it compares, so no value carries over from one rule to the next.
				double? t2_1_1 = null;
				// Rules 8.1 to 8.3 cover codes 051 and 101. Each compares one month of row 2 with
				// 2% of that month's row 4 less row 8, plus 1.8% of row 8. Table 3 columns 4, 5
				// and 6 serve months 1, 2 and 3.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if(t1.ШифрСтрахователяЧ1 == "051" || t1.ШифрСтрахователяЧ1 == "101")
					{
						// Difference between the reported month-1 amount and a recomputed one: 2%
						// of (row 4 − row 8) plus 1.8% of row 8. Example: row 4 = 100000 and row 8
						// = 10000 give 1800 + 180 = 1980. A reported 1980.4 passes; 1981 fails
						// because the bounds (−1, 1) are strict.
						t2_1_1 = t1_2_m1 - ((0.02 * (t3_4_4 - f4_4) + 0.018 * f4_4));
						if (t2_1_1 < 1 && t2_1_1 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.2. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" = (2.0% *(Т3 стр4 гр 5 - Т3 стр8 гр 5))+(1.8% *Т3 стр8 гр 5)+Y , eсли Показатель ""шифр страхователя 1 часть"" =  051, 101";
				double? t2_1_2 = null;
				// Month 2 uses column 5, with t3_4_5 as the base and f4_5 as row 8. Example: base
				// 800 and row 8 = 0 give 16, so a reported 16.5 passes.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if (t1.ШифрСтрахователяЧ1 == "051" || t1.ШифрСтрахователяЧ1 == "101")
					{
						t2_1_2 = t1_2_m2 - ((0.02 * (t3_4_5 - f4_5) + 0.018 * f4_5));
						if (t2_1_2 < 1 && t2_1_2 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.3. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" = (2.0% *(Т3 стр4 гр 6 - Т3 стр8 гр 6))+(1.8% *Т3 стр8 гр 6)+Y , eсли Показатель ""шифр страхователя 1 часть"" =  051, 101";
				double? t2_1_3 = null;
				// Month 3 uses column 6, with t3_4_6 and f4_6. Example: base 1000 and row 8 = 100
				// give 18 + 1.8 = 19.8.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if (t1.ШифрСтрахователяЧ1 == "051" || t1.ШифрСтрахователяЧ1 == "101")
					{
						t2_1_3 = t1_2_m3 - ((0.02 * (t3_4_6 - f4_6) + 0.018 * f4_6));
						if (t2_1_3 < 1 && t2_1_3 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.4. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" = (2.9% *(Т3 стр4 гр 4 - Т3 стр8 гр 4))+(1.8% *Т3 стр8 гр 4)+Y , eсли Показатель ""шифр страхователя 1 часть"" =  071";
				double? t2_1_4 = null;
				// The code test sits in the same condition as the blank test, so a blank code and
				// any code other than 071 both end in the single NotChecked below.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "071")
				{
					// Same check at 2.9% for code 071. Example: base 90000 and row 8 = 10000 give
					// 2610 + 180 = 2790.
					t2_1_4 = t1_2_m1 - ((0.029 * (t3_4_4 - f4_4) + 0.018 * f4_4));
					if (t2_1_4 < 1 && t2_1_4 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.5. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" = (2.9% *(Т3 стр4 гр 5 - Т3 стр8 гр 5))+(1.8% *Т3 стр8 гр 5)+Y , eсли Показатель ""шифр страхователя 1 часть"" =  071";
				double? t2_1_5 = null;
				// Month 2 for code 071, over column 5, with the same strict ±1 bounds.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "071")
				{
					t2_1_5 = t1_2_m2 - ((0.029 * (t3_4_5 - f4_5) + 0.018 * f4_5));
					if (t2_1_5 < 1 && t2_1_5 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.6. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" = (2.9% *(Т3 стр4 гр 6 - Т3 стр8 гр 6))+(1.8% *Т3 стр8 гр 6)+Y , eсли Показатель ""шифр страхователя 1 часть"" =  071";
				double? t2_1_6 = null;
				// Month 3 for code 071, over column 6. Example: base 1000 and row 8 = 100 give
				// 26.1 + 1.8 = 27.9.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "071")
				{
					t2_1_6 = t1_2_m3 - ((0.029 * (t3_4_6 - f4_6) + 0.018 * f4_6));
					if (t2_1_6 < 1 && t2_1_6 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.7. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" = 0 , eсли Показатель ""шифр страхователя 1 часть"" =  081,121,151,161";
				// Rules 8.7 to 8.9 cover codes 081, 121, 151 and 161: the month's row 2 value must
				// be exactly 0. A blank month counts as 0 and passes. A value such as 0.001 fails,
				// because no tolerance applies.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if (t1.ШифрСтрахователяЧ1 == "081" || t1.ШифрСтрахователяЧ1 == "121" || t1.ШифрСтрахователяЧ1 == "151" || t1.ШифрСтрахователяЧ1 == "161")
					{
						if (t1_2_m1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.8. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" = 0 , eсли Показатель ""шифр страхователя 1 часть"" =  081,121,151,161";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if (t1.ШифрСтрахователяЧ1 == "081" || t1.ШифрСтрахователяЧ1 == "121" || t1.ШифрСтрахователяЧ1 == "151" || t1.ШифрСтрахователяЧ1 == "161")
					{
						if (t1_2_m2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.9. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" = 0,  eсли Показатель ""шифр страхователя 1 часть"" =  081,121,151,161";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					bool is91 = t1_2_m3 == 0;

					if (t1.ШифрСтрахователяЧ1 == "081" || t1.ШифрСтрахователяЧ1 == "121" || t1.ШифрСтрахователяЧ1 == "151" || t1.ШифрСтрахователяЧ1 == "161")
					{
						if (is91)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.10. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" =(2.0% *(Т3 стр4 гр 4 - Т3 стр8 гр 4))+(1.8% *Т3 стр8 гр4)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  091, дата в Т4 стр 5 гр3 < последней даты месяца ";
				// Last day of the quarter's first month: the first of month format + 1, minus one
				// day. Период "09" gives format 7, so this is the last day of month 7. The year
				// cast runs before the code test, for every document. A blank КалендарныйГод
				// therefore throws InvalidOperationException here, and the catch ends the run
				// after rule 8.9.
				DateTime ft_1 = new DateTime((int)t1.КалендарныйГод, format + 1, 1).AddDays(-1);
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
				{
					// Т4стр5гр3 is nullable. A blank date makes the lifted <= false, so the rule
					// reports NotChecked rather than Error.
					if (t2.Т4стр5гр3 <= ft_1)
					{
						// Same 2% formula and bounds as rule 8.1, over month 1, with the result
						// written into t2_1_1.
						t2_1_1 = t1_2_m1 - ((0.02 * (t3_4_4 - f4_4) + 0.018 * f4_4));
						if (t2_1_1 < 1 && t2_1_1 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}
				message = @"№8.11. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" =(2.0% *(Т3 стр4 гр 5 - Т3 стр8 гр 5))+(1.8% *Т3 стр8 гр5)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  091, дата в Т4 стр 5 гр3 < последней даты месяца";
				// format + 2 is at most 12, so the second month needs no year rollover. For
				// example, format 10 gives the last day of month 11.
				DateTime ft_2 = new DateTime((int)t1.КалендарныйГод, format + 2, 1).AddDays(-1);
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
				{
					// The bound here is the end of month 2, so any date up to that day selects the
					// 2% formula for the second month.
					if (t2.Т4стр5гр3 <= ft_2)
					{
						t2_1_2 = t1_2_m2 - ((0.02 * (t3_4_5 - f4_5) + 0.018 * f4_5));

						if (t2_1_2 < 1 && t2_1_2 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.12. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" =(2.0% *(Т3 стр4 гр 6 - Т3 стр8 гр 6))+(1.8% *Т3 стр8 гр6)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  091, дата в Т4 стр 5 гр3 < последней даты месяца";
				DateTime ft_3;

				// Month 13 does not exist, and new DateTime would throw
				// ArgumentOutOfRangeException for it. So for the fourth quarter (format 10) the
				// bound is built from January 1 of the next year minus one day, which is December
				// 31 of the reporting year.
				if ((format + 3) <= 12)
					ft_3 = new DateTime((int)t1.КалендарныйГод, format + 3, 1).AddDays(-1);
				else
					ft_3 = new DateTime((int)(t1.КалендарныйГод + 1), format - 9, 1).AddDays(-1);

				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
				{
					// The bound here is ft_3, the end of the quarter's third month.
					if (t2.Т4стр5гр3 <= ft_3)
					{
						t2_1_3 = t1_2_m3 - ((0.02 * (t3_4_6 - f4_6) + 0.018 * f4_6));

						if (t2_1_3 < 1 && t2_1_3 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.13. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" =(2.9% *(Т3 стр4 гр 4 - Т3 стр8 гр 4))+(1.8% *Т3 стр8 гр4)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  091, дата в Т4 стр 5 гр3 > последней даты месяца";
				// Same date as ft_1. Rules 8.10 and 8.13 split on <= and > against it, so for code
				// 091 with a filled date exactly one of the two is checked. A blank date makes
				// both comparisons false and both rules NotChecked.
				DateTime ft_4 = new DateTime((int)t1.КалендарныйГод, format + 1, 1).AddDays(-1);
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
				{
					if (t2.Т4стр5гр3 > ft_4)
					{
						t2_1_1 = t1_2_m1 - ((0.029 * (t3_4_4 - f4_4) + 0.018 * f4_4));

						if (t2_1_1 < 1 && t2_1_1 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}
				message = @"№8.14. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" =(2.9% *(Т3 стр4 гр 5 - Т3 стр8 гр 5))+(1.8% *Т3 стр8 гр5)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  091, дата в Т4 стр 5 гр3 > последней даты месяца";
				DateTime ft_5 = new DateTime((int)t1.КалендарныйГод, format + 2, 1).AddDays(-1);
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
				{
					// The > counterpart of rule 8.11. ft_5 equals ft_2, so with code 091 and a
					// filled date exactly one of rules 8.11 and 8.14 is checked.
					if (t2.Т4стр5гр3 > ft_5)
					{
						t2_1_2 = t1_2_m2 - ((0.029 * (t3_4_5 - f4_5) + 0.018 * f4_5));

						if (t2_1_2 < 1 && t2_1_2 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.15. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" =(2.9% *(Т3 стр4 гр 6 - Т3 стр8 гр 6))+(1.8% *Т3 стр8 гр6)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  091, дата в Т4 стр 5 гр3 > последней даты месяца";
				// Same rollover as ft_3: format 10 gives December 31 of the reporting year.
				DateTime ft_6;

				if ((format + 3) <= 12)
				{
					ft_6 = new DateTime((int)t1.КалендарныйГод, format + 3, 1).AddDays(-1);
				}
				else
				{
					ft_6 = new DateTime((int)(t1.КалендарныйГод + 1), format - 9, 1).AddDays(-1);
				}

				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
				{
					// The > counterpart of rule 8.12 against the same end-of-quarter date, so
					// rules 8.12 and 8.15 split the same way.
					if (t2.Т4стр5гр3 > ft_6)
					{
						t2_1_3 = t1_2_m3 - ((0.029 * (t3_4_6 - f4_6) + 0.018 * f4_6));

						if (t2_1_3 < 1 && t2_1_3 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.16. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" =(2.9% *(Т3 стр4 гр 4 - Т3 стр8 гр 4))+(1.8% *Т3 стр8 гр4)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  131";
				// Rules 8.16 to 8.18 apply only to code 131, and any other or blank code gives
				// NotChecked. Example: base 750, row 6 = 50 and row 8 = 0 give 2.9% of 700 = 20.3.
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "131")
				{
					// For code 131 the 2.9% base also excludes row 6 of the month (f2_1), as well
					// as row 8.
					t2_1_1 = t1_2_m1 - ((0.029 * (t3_4_4 - f2_1 - f4_4) + 0.018 * f4_4));
					if (t2_1_1 < 1 && t2_1_1 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.17. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" =(2.9% *(Т3 стр4 гр 5 - Т3 стр8 гр 5))+(1.8% *Т3 стр8 гр5)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  131 и расчет за 1-й квартал";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "131")
				{
					// Month 2 for code 131, taking row 6 column 5 (f2_2) and row 8 column 5 out of
					// the base.
					t2_1_2 = t1_2_m2 - ((0.029 * (t3_4_5 - f2_2 - f4_5) + 0.018 * f4_5));

					if (t2_1_2 < 1 && t2_1_2 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.18. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" =(2.9% *(Т3 стр4 гр 6 - Т3 стр8 гр 6))+(1.8% *Т3 стр8 гр6)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  131 ";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "131")
				{
					// Month 3 for code 131, taking row 6 column 6 (f2_3) and row 8 column 6 out of
					// the base.
					t2_1_3 = t1_2_m3 - ((0.029 * (t3_4_6 - f2_3 - f4_6) + 0.018 * f4_6));

					if (t2_1_3 < 1 && t2_1_3 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.19. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" =(2.9% *(Т3 стр4 гр 4 - Т3 стр5 гр 4 - Т3 стр8 гр 4))+(1.8% *Т3 стр8 гр4)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  141";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "141")
				{
					// For code 141 the 2.9% base excludes row 5 of the month (f1_3) as well as row
					// 8.
					t2_1_1 = t1_2_m1 - ((0.029 * (t3_4_4 - f1_3 - f4_4) + 0.018 * f4_4));

					if (t2_1_1 < 1 && t2_1_1 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}
				message = @"№8.20. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" =(2.9% *(Т3 стр4 гр 5 - Т3 стр5 гр 5 - Т3 стр8 гр 5))+(1.8% *Т3 стр8 гр5)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  141";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "141")
				{
					// Month 2 for code 141, taking row 5 column 5 (f1_4) out of the base along
					// with row 8.
					t2_1_2 = t1_2_m2 - ((0.029 * (t3_4_5 - f1_4 - f4_5) + 0.018 * f4_5));

					if (t2_1_2 < 1 && t2_1_2 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}
				message = @"№8.21. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" =(2.9% *(Т3 стр4 гр 6 - Т3 стр7 гр 6 - Т3 стр8 гр 6))+(1.8% *Т3 стр8 гр6)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  141 ";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "141")
				{
					// Month 3 for code 141, over column 6, with the same strict ±1 bounds.
					t2_1_3 = t1_2_m3 - ((0.029 * (t3_4_6 - f1_5 - f4_6) + 0.018 * f4_6));

					if (t2_1_3 < 1 && t2_1_3 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.22. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" =(2.9% *(Т3 стр4 гр 4 - Т3 стр7 гр 4 - Т3 стр8 гр 4))+(1.8% *Т3 стр8 гр4)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  171";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "171")
				{
					// For code 171 the 2.9% base excludes row 7 of the month (f3_2) as well as row
					// 8.
					t2_1_1 = t1_2_m1 - ((0.029 * (t3_4_4 - f3_2 - f4_4) + 0.018 * f4_4));

					if (t2_1_1 < 1 && t2_1_1 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.23. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" =(2.9% *(Т3 стр4 гр 5 - Т3 стр7 гр 5 - Т3 стр8 гр 5))+(1.8% *Т3 стр8 гр5)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  171";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "171")
				{
					// Month 2 for code 171, taking row 7 column 5 (f3_3) out of the base along
					// with row 8.
					t2_1_2 = t1_2_m2 - ((0.029 * (t3_4_5 - f3_3 - f4_5) + 0.018 * f4_5));

					if (t2_1_2 < 1 && t2_1_2 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.24. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" =(2.9% *(Т3 стр4 гр 6 - Т3 стр5 гр 6 - Т3 стр8 гр 6))+(1.8% *Т3 стр8 гр6)+Y, eсли Показатель ""шифр страхователя 1 часть"" =  171";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "171")
				{
					// Month 3 for code 171, over column 6, with the same strict ±1 bounds.
					t2_1_3 = t1_2_m3 - ((0.029 * (t3_4_6 - f3_4 - f4_6) + 0.018 * f4_6));

					if (t2_1_3 < 1 && t2_1_3 > -1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.25. Показатель ""Р1.Табл.1.стр.2 гр.1 на 1 месяц"" =(1.5% *Т3 стр4 гр 4 + Y, eсли Показатель ""шифр страхователя 1 часть"" =  181,191,201";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if (t1.ШифрСтрахователяЧ1 == "181" || t1.ШифрСтрахователяЧ1 == "191" || t1.ШифрСтрахователяЧ1 == "201")
					{
						// Flat 1.5% of the whole row 4, with row 8 not split out. Example: 100000
						// gives 1500, so the reported amount must lie strictly between 1499 and
						// 1501.
						t2_1_1 = t1_2_m1 - (0.015 * (t3_4_4));

						if (t2_1_1 < 1 && t2_1_1 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.26. Показатель ""Р1.Табл.1.стр.2 гр.1 на 2 месяц"" =(1.5% *Т3 стр4 гр 5 + Y, eсли Показатель ""шифр страхователя 1 часть"" =  181,191,201";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if (t1.ШифрСтрахователяЧ1 == "181" || t1.ШифрСтрахователяЧ1 == "191" || t1.ШифрСтрахователяЧ1 == "201")
					{
						// Month 2 at a flat 1.5% of row 4 column 5. Example: 800 gives 12.
						t2_1_2 = t1_2_m2 - (0.015 * (t3_4_5));

						if (t2_1_2 < 1 && t2_1_2 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№8.27. Показатель ""Р1.Табл.1.стр.2 гр.1 на 3 месяц"" =(1.5% *Т3 стр4 гр 4 + Y, eсли Показатель ""шифр страхователя 1 часть"" =  181,191,201";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty())
				{
					if (t1.ШифрСтрахователяЧ1 == "181" || t1.ШифрСтрахователяЧ1 == "191" || t1.ШифрСтрахователяЧ1 == "201")
					{
						// Month 3 at the flat 1.5% rate, again with the strict ±1 bounds.
						t2_1_3 = t1_2_m3 - (0.015 * (t3_4_6));

						if (t2_1_3 < 1 && t2_1_3 > -1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№13.1. Показатель ""Р1.Табл.1.стр.9 гр.3"" =""Р1.Табл.1.стр.18 гр.3"" - ""Р1.Табл.1.стр.8 гр.3"", ""Р1.Табл.1.стр.18 гр.3"" > ""Р1.Табл.1.стр.8 гр.3""";
				// Rules 13.1 and 13.2 split on sum2 > t13 versus sum2 <= t13, so with row 9 filled
				// exactly one of them is checked. Example: t13 = 1000 and sum2 = 1300 give an
				// expected row 9 of 300, accepted within ±0.01.
				if (Pribevio4_08.Раздел1.Т1стр9гр3 != null)
					if (sum2 > t13)
					{
						// Example: row 9 = 300.005 with sum2 − t13 = 300 leaves 0.005, inside the
						// bounds. A row 9 of 300.02 would be an Error.
						t2_2_value = (t2.Т1стр9гр3 ?? 0) - (sum2 - t13);

						if (t2_2_value < 0.01 && t2_2_value > -0.01)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№13.2. Показатель ""Р1.Табл.1.стр.9 гр.3"" = 0, ""Р1.Табл.1.стр.18 гр.3"" <= ""Р1.Табл.1.стр.8 гр.3""";
				// Complement of rule 13.1 on the same null test: when row 18 does not exceed row
				// 8, a filled row 9 must be exactly 0.
				if (Pribevio4_08.Раздел1.Т1стр9гр3 != null)
					if (sum2 <= t13)
					{
						// A blank row 9 cannot reach this comparison, since the outer test has
						// already given NotChecked.
						if (t2.Т1стр9гр3 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№14. Показатель ""Р1.Табл.1.стр.9 гр.3"" = ""Р1.Табл.1.стр.10 гр.3"" + ""Р1.Табл.1.стр.11 гр.3"", ";

				// Checked only when row 9 is filled. Row 10 is the derived t2_1_value and row 11
				// is t1_1, both with blanks as 0, and the difference must lie within ±0.01.
				if (t2.Т1стр9гр3 != null)
				{
					t2_2_value = (t2.Т1стр9гр3 ?? 0) - (t2_1_value + t1_1);
					if (t2_2_value < 0.01 && t2_2_value > -0.01)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
					checkResults.Add(NotChecked(message));

				message = @"№15. Показатель ""Р1.Табл.1.стр.10 гр.3"" = 0, если ""Р1.Табл.1.стр.13 гр.3 "" = 0 и ""Р1.Табл.1.стр.15 гр.3 "" = 0   ";

				// Both conditions use derived values: t2_3_value is the row 15 total and
				// t2_4_3_value is row 12 − row 14. Example: rows 12 and 14 both 200 with an empty
				// row 15 make the rule apply, and the derived row 10 must then be 0.
				if (t2_3_value == 0 && t2_4_3_value == 0)
				{
					if (t2_1_value == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№16. Показатель ""Р1.Табл.1.стр.11 гр.3"" = 0, если ""Р1.Табл.1.стр.14 гр.3 "" = 0 и ""Р1.Табл.1.стр.16 гр.3 "" = 0   ";

				// A blank row 14 is treated the same as zero here.
				if ((t2.Т1стр14гр3 == 0 || t2.Т1стр14гр3 == null) && t3_3_value == 0)
				{
					// t1_1 is row 11 with blank as 0, so a blank row 11 passes.
					if (t1_1 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№17. Показатель ""Р1.Табл.1.стр.12 гр.3"" =  ""Р1.Табл.1.стр.14 гр.3 "" + ""Р1.Табл.1.стр.13 гр.3 ""  ";
				if (t2.Т1стр12гр3 != null)
				{
					// Exact double comparison with no tolerance. Т1стр14гр3 is added without ?? 0,
					// so a blank row 14 makes the lifted sum null and the comparison false, which
					// is an Error.
					if (t2.Т1стр12гр3 == t2.Т1стр14гр3 + t2_4_3_value)
					{
						checkResults.Add(Success(message));
					}
					else
					{
						checkResults.Add(Error(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				//-----------------21---------//
				message = @"№21.1. Показатель ""Р1.Табл.1.стр.19 гр.3"" =""Р1.Табл.1.стр.8 гр.3"" - ""Р1.Табл.1.стр.18 гр.3"", ""Р1.Табл.1.стр.8 гр.3"" > ""Р1.Табл.1.стр.18 гр.3""";
				// Counterpart of rule 13: when row 8 exceeds row 18, row 19 must equal the
				// difference within ±0.01. Example: t13 = 1300 and sum2 = 1000 require row 19 =
				// 300. No null test applies here, so a blank row 19 counts as 0.
				if (t13 > sum2)
				{
					t2_2_value = t3_6_2 - (t13 - sum2);

					if (t2_2_value < 0.01 && t2_2_value > -0.01)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
					checkResults.Add(NotChecked(message));

				message = @"№21.2. Показатель ""Р1.Табл.1.стр.19 гр.3"" = 0 , ""Р1.Табл.1.стр.8 гр.3"" <= ""Р1.Табл.1.стр.18 гр.3""";
				// The <= complement of rule 21.1, so for finite totals exactly one of rules 21.1
				// and 21.2 is checked.
				if (t13 <= sum2)
				{
					if (t3_6_2 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
					checkResults.Add(NotChecked(message));

				message = @"№22. Показатель ""Р1.Табл.1.стр.20 гр.3""  <= ""Р1.Табл.1.стр.19 гр.3"" ";

				// Both sides count a blank as 0. A blank row 20 passes, and a filled row 20
				// against a blank row 19 passes only if it is 0 or less.
				if (t2.IsNotNull())
					if (t3_6_1 <= t3_6_2)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№23.Сумма ""Р1.Табл.1.стр.8 гр.3"" и  ""Р1.Табл.1.стр.9 гр.3"" = Сумма ""Р1.Табл.1.стр.18 гр.3"" и  ""Р1.Табл.1.стр.19 гр.3""  ";
				// Balance rule, evaluated for every document: row 8 + row 9 must equal row 18 +
				// row 19 within ±0.01. Example: 1000 + 300 = 1300 + 0 passes.
				t2_2_value = ((t13 + t1_3_value) - (sum2 + t3_6_2));

				if (t2_2_value < 0.01 && t2_2_value > -0.01)
					checkResults.Add(Success(message));
				else
					checkResults.Add(Error(message));

				message = @"№24. Показатель ""Р1.Табл.2.стр.1 гр.5"" = Показатель ""Р1.Табл.5.стр.1 гр.5""  ";
				// Exact equality between a nullable cell and a summed double, so any rounding left
				// in the sum fails the rule.
				if (t2.Т2стр1гр5 != null)
					if (t2.Т2стр1гр5 == t51_1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№25. Показатель ""Р1.Табл.2.стр.2 гр.1 число случаев"" <= Показатель ""Р1.Табл.2.стр.1 гр.1 число случаев""  ";
				// Table 2 rows 1 and 2 of column 1, with blanks as 0, read only by rule 25.
				double t1_value = ((t2.Т2стр1гр1) ?? 0);
				double t2_value = ((t2.Т2стр2гр1) ?? 0);

				if (t2.IsNotNull())
					if (t2_value <= t1_value)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№26. Показатель ""Р1.Табл.2.стр.2 гр.3"" <= Показатель ""Р1.Табл.2.стр.1 гр.3""  ";
				// Rules 26 to 28 need both cells filled. A blank in either gives NotChecked rather
				// than a comparison with 0.
				if (t2.Т2стр2гр3 != null)
				{
					if (t2.Т2стр1гр3 != null)
					{
						if (t2.Т2стр2гр3 <= t2.Т2стр1гр3)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№27. Показатель ""Р1.Табл.2.стр.2 гр.4"" <= Показатель ""Р1.Табл.2.стр.1 гр.4""  ";
				if (t2.Т2стр2гр4 != null)
				{
					if (t2.Т2стр1гр4 != null)
					{
						if (t2.Т2стр2гр4 <= t2.Т2стр1гр4)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
					checkResults.Add(NotChecked(message));


				message = @"№28. Показатель ""Р1.Табл.2.стр.2 гр.5"" <= Показатель ""Р1.Табл.2.стр.1 гр.5""  ";
				if (t2.Т2стр2гр5 != null)
				{
					if (t2.Т2стр1гр5 != null)
					{
						if (t2.Т2стр2гр5 <= t2.Т2стр1гр5)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
					checkResults.Add(NotChecked(message));

				message = @"№29. Показатель ""Р1.Табл.2.стр.3 гр.1"" = 0, если Показатель ""Р1.Табл.3.1. стр.1 "" = 0   ";
				// Rules 29, Т2.7 and 30 all apply when table 3.1 is absent or its row 1 column 5
				// is 0.
				if (t3_1_value == 0)
				{
					if (t1_2_3 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Т2.7. Показатель ""Р1.Табл.2.стр.3 гр.3"" = 0, если Показатель ""Р1.Табл.3.1. стр.1 гр.5"" = 0   ";
				// Rules 29, Т2.7 and 30 test the three table 2 row 3 cells held in t1_2_3,
				// t1_2_3_1 and t1_2_3_2, and each counts a blank as 0 and passes.
				if (t3_1_value == 0)
				{
					if (t1_2_3_1 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№30. Показатель ""Р1.Табл.2.стр.3 гр.4"" = 0, если Показатель ""Р1.Табл.3.1. стр.1 гр.5"" = 0   ";
				if (t3_1_value == 0)
				{
					if (t1_2_3_2 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№31. Показатель ""Р1.Табл.2.стр.4 гр.1"" <= Показатель ""Р1.Табл.2.стр.3 гр.1""  ";
				// Blanks count as 0 on both sides, so two blank cells pass.
				if (t2.IsNotNull())
					if (t1_2_1 <= t1_2_3)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№32. Показатель ""Р1.Табл.2.стр.4 гр.3"" <= Показатель ""Р1.Табл.2.стр.3 гр.3""  ";
				// A blank row 3 column 3 counts as 0 here (t1_2_3_1), so any positive row 4 then
				// fails.
				if (t2.Т2стр4гр3 != null)
				{
					if (t2.Т2стр4гр3 <= t1_2_3_1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№33. Показатель ""Р1.Табл.2.стр.4 гр.4"" <= Показатель ""Р1.Табл.2.стр.3 гр.4""  ";
				if (t2.Т2стр4гр4 != null)
				{
					// Unlike rule 32, the row 3 bound must itself be filled here, so a blank row 3
					// column 4 gives NotChecked.
					if (t2.Т2стр3гр4 != null)
					{
						if (t2.Т2стр4гр4 <= t2.Т2стр3гр4)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№34. Показатель ""Р1.Табл.2.стр.5 гр.5"" == Показатель ""Р1.Табл.5.стр.2 гр.5""  ";
				// Row 5 column 5 must match t51_2 exactly; a difference of 0.01 is already an
				// Error.
				if (t2.Т2стр5гр5 != null)
				{
					if (t2.Т2стр5гр5 == t51_2)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№35. Показатель ""Р1.Табл.2.стр.6 гр.1"" <= Показатель ""Р1.Табл.2.стр.5 гр.1""  ";
				// Rules 35 to 38 need both table 2 cells filled before comparing row 6 with row 5
				// of the same column. A blank in either gives NotChecked.
				if (t2.Т2стр6гр1 != null)
				{
					if (t2.Т2стр5гр1 != null)
					{
						if (t2.Т2стр6гр1 == t2.Т2стр5гр1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№36. Показатель ""Р1.Табл.2.стр.6 гр.3"" <= Показатель ""Р1.Табл.2.стр.5 гр.3""  ";
				if (t2.Т2стр6гр3 != null)
				{
					if (t2.Т2стр5гр3 != null)
					{
						if (t2.Т2стр6гр3 == t2.Т2стр5гр3)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№37. Показатель ""Р1.Табл.2.стр.6 гр.4"" <= Показатель ""Р1.Табл.2.стр.5 гр.4""  ";
				if (t2.Т2стр6гр4 != null)
				{
					if (t2.Т2стр5гр4 != null)
					{
						if (t2.Т2стр6гр4 == t2.Т2стр5гр4)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№38. Показатель ""Р1.Табл.2.стр.6 гр.5"" <= Показатель ""Р1.Табл.2.стр.5 гр.5""  ";
				if (t2.Т2стр6гр5 != null)
				{
					if (t2.Т2стр5гр5 != null)
					{
						if (t2.Т2стр6гр5 == t2.Т2стр5гр5)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№39. Показатель ""Р1.Табл.2.стр.9 гр.1"" <= ""Р1.Табл.2.стр.10 гр.1"" + ""Р1.Табл.2.стр.11 гр.1""   ";
				if (t2.Т2стр9гр1 != null && t2.Т2стр10гр1 != null && t2.Т2стр11гр1 != null)
				{
					// All three cells are tested for null first, because a lifted sum with a blank
					// part would be null and compare false.
					if (t2.Т2стр9гр1 <= (t2.Т2стр10гр1 + t2.Т2стр11гр1))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№40. Показатель ""Р1.Табл.2.стр.9 гр.1"" >= ""Р1.Табл.2.стр.10 гр.1""  ";
				// Rules 40 and 41 each need only the two cells they compare.
				if (t2.Т2стр9гр1 != null && t2.Т2стр10гр1 != null)
				{
					if (t2.Т2стр9гр1 >= t2.Т2стр10гр1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№41. Показатель ""Р1.Табл.2.стр.9 гр.1"" >= ""Р1.Табл.2.стр.11 гр.1""  ";
				if (t2.Т2стр9гр1 != null && t2.Т2стр11гр1 != null)
				{
					if (t2.Т2стр9гр1 >= t2.Т2стр11гр1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№42. Показатель ""Р1.Табл.2.стр.9 гр.5"" = ""Р2.Табл.5.стр.3 гр.5"" """;
				// Both totals count blanks as 0 and are compared exactly. Example: rows 10 and 11
				// of 300 and 200 need table 5 rows 4 and 5, over columns 8, 11 and 17, to add up
				// to 500.
				if (t2.IsNotNull())
					if (t1_2_4_2 == t51_4_5_0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№44. Показатель ""Р1.Табл.2.стр.11 гр.5"" = ""Р2.Табл.5.стр.5 гр.5"" """;
				// Exact equality again. A blank row 11 counts as 0, and then t51_5_0 must be 0 as
				// well.
				if (t2.IsNotNull())
					if (t1_2_5_3 == t51_5_0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№45. Показатель ""Р1.Табл.2.стр.12 гр.5"" = ""Р2.Табл.5.стр.6 гр.5"" """;
				// Both sides are nullable. Under C# lifted equality two blanks compare equal and
				// pass, while one blank against a value fails.
				if (t2.IsNotNull() && t3.IsNotNull())
					if (t2.Т2стр12гр5 == t3.Т5стр6гр5)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№46. Показатель ""Р1.Табл.2.стр.13 гр.5"" = 0, если Показатель ""Р1.Табл.2. стр.12 гр.5"" = 0   ";
				if (t2.IsNotNull())
				{
					// The outer test reads row 12 with blank as 0, so a blank row 12 also requires
					// row 13 to be 0.
					if (t1_2_5_4 == 0)
					{
						if (t1_2_5_5 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№47. Показатель ""Р1.Табл.2.стр.13 гр.5"" = ""Р2.Табл.5.стр.7 гр.5"" ";
				if (t2.IsNotNull() && t3.IsNotNull())
				{
					// Here both sides count blanks as 0, so two blank cells pass, just as two
					// blanks do under the lifted equality of rule 45.
					if (t1_2_5_5 == t1_2_5_2)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№48. Показатель ""Р1.Табл.3.стр.1 гр.3"" >= 0  ";
				// Rules 48, 50, 52 and 56 test a raw table 3 cell for >= 0 only when it is filled;
				// a blank cell gives NotChecked.
				if (t2.Т3стр1гр3 != null)
					if (t2.Т3стр1гр3 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№49. Показатель ""Р1.Табл.3.стр.1 гр.3"" = Сумме Т3 стр 1 по графам 4,5,6, если расчет за 1 квартал ";
				// First quarter ("03") only, where the period total should equal the three month
				// columns; the tolerance is ±0.01.
				if (t2.Т3стр1гр3 != null && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					// Example: a total of 3000 with months of 1000 each gives 0 and passes. A
					// blank month counts as 0.
					t2_2_value = t2_4_1 - (t1_4_1 + t1_4_2 + t2_4_6);

					if (t2_2_value < 0.01 && t2_2_value > -0.01)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№50. Показатель ""Р1.Табл.3.стр.2 гр.3"" >= 0  ";
				if (t2.Т3стр2гр3 != null)
					if (t2.Т3стр2гр3 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№51. Показатель ""Р1.Табл.3.стр.2 гр.3"" = Сумме Т3 стр 2 по графам 4,5,6, если расчет за 1 квартал ";
				if (t2.Т3стр2гр3 != null && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					// t3_2_value is reused here as a difference. t13 was summed earlier, so its
					// value does not change.
					t3_2_value = t2_4_2 - (t2_4_4 + t2_4_5 + t2_4_7);

					if (t3_2_value < 0.01 && t3_2_value > -0.01)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№52. Показатель ""Р1.Табл.3.стр.3 гр.3"" >= 0  ";
				if (t2.Т3стр3гр3 != null)
					if (t2.Т3стр3гр3 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№53. Показатель ""Р1.Табл.3.стр.3 гр.3"" = Сумме Т3 стр 3 по графам 4,5,6, если расчет за 1 квартал ";
				if (t2.Т3стр3гр3 != null && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					// Lifted addition: a blank column 4, 5 or 6 makes the sum null and the rule an
					// Error. The total itself must be filled for the rule to be checked at all.
					if (t2.Т3стр3гр3 == (t2.Т3стр3гр4 + t2.Т3стр3гр5 + t2.Т3стр3гр6))
					{
						checkResults.Add(Success(message));
					}
					else
					{
						checkResults.Add(Error(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№54. Показатель ""Р1.Табл.3.стр.4 гр.3"" >= 0  ";
				// Example: rows 1, 2 and 3 of 500, 300 and 250 give −50, which is an Error.
				if (t3_4_3 != null)
					if (t3_4_3 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№55. Показатель ""Р1.Табл.3.стр.4 гр.3"" = Сумме Т3 стр 4 по графам 4,5,6, если расчет за 1 квартал ";
				// Example in the first quarter: months of 750, 800 and 1000 need the derived total
				// to be exactly 2550.
				if (t3_4_3 != null && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					// Exact equality on derived doubles, with no tolerance.
					if (t3_4_3 == (t3_4_4 + t3_4_5 + t3_4_6))
					{
						checkResults.Add(Success(message));
					}
					else
					{
						checkResults.Add(Error(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№56. Показатель ""Р1.Табл.3.стр.5 гр.3"" >= 0  ";
				if (t2.Т3стр5гр3 != null)
					if (t2.Т3стр5гр3 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				// The code must be filled; a blank code gives NotChecked.
				message = @"№57. Показатель ""Р1.Табл.3.стр.5 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 141 ";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "141")
					if (f1_1 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				else
					checkResults.Add(NotChecked(message));

				message = @"№58. Показатель ""Р1.Табл.3.стр.5 гр.3"" = Сумме Т3 стр 5 по графам 4,5,6, если расчет за 1 квартал ";
				// Unlike rules 49 and 51, the month columns are added raw here, so a blank month
				// makes the sum null and the rule an Error.
				if (t2.Т3стр5гр3 != null)
					if (!t1.Период.IsNullEmpty() && t1.Период == "03")
					{
						if (t2.Т3стр5гр3 == (t2.Т3стр5гр4 + t2.Т3стр5гр5 + t2.Т3стр5гр6))
						{
							checkResults.Add(Success(message));
						}
						else
						{
							checkResults.Add(Error(message));
						}
					}
					else
						checkResults.Add(NotChecked(message));
				else
					checkResults.Add(NotChecked(message));


				message = @"№59. Показатель ""Р1.Табл.3.стр.5 гр.3"" < ""Р1.Табл.3.стр.4 гр.3""  ";
				if (t2.Т3стр5гр3 != null && t3_4_3 != null)
				{
					if (t2.Т3стр5гр3 <= t3_4_3)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№60. Показатель ""Р1.Табл.3.стр.6 гр.3"" >= 0  ";
				// Row 6 column 3 with blank as 0, so a blank cell passes.
				if (t2.IsNotNull())
				{
					if (f1_2 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№61. Показатель ""Р1.Табл.3.стр.6 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 131 ";
				// Row 6 must be 0 only when the code is filled and is not 131; a blank code gives
				// NotChecked.
				if (t2.IsNotNull() && !t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "131")
				{
					if (f1_2 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№62. Показатель ""Р1.Табл.3.стр.6 гр.3"" = Сумме Т3 стр 6 по графам 4,5,6, если расчет за 1 квартал ";
				if (t2.IsNotNull())
				{
					// First-quarter sum with blanks as 0 on both sides, compared by exact equality
					// with no tolerance.
					if (!t1.Период.IsNullEmpty() && t1.Период == "03")
					{
						if (f1_2 == (f2_1 + f2_2 + f2_3))
						{
							checkResults.Add(Success(message));
						}
						else
						{
							checkResults.Add(Error(message));
						}
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№63. Показатель ""Р1.Табл.3.стр.6 гр.3"" <= ""Р1.Табл.3.стр.4 гр.3""  ";
				if (t2.IsNotNull() && t3_4_3 != null)
				{
					if (f1_2 <= t3_4_3)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№64. Показатель ""Р1.Табл.3.стр.7 гр.3"" >= 0  ";
				// Rules 64 to 66 follow the pattern of rules 60 to 62, for row 7 and code 171.
				if (t2.IsNotNull())
				{
					if (f3_1 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№65. Показатель ""Р1.Табл.3.стр.7 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 171 ";
				if (t2.IsNotNull() && !t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "171")
				{
					if (f3_1 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№66. Показатель ""Р1.Табл.3.стр.7 гр.3"" = Сумме Т3 стр 7 по графам 4,5,6, если расчет за 1 квартал ";
				if (t2.IsNotNull())
				{
					if (!t1.Период.IsNullEmpty() && t1.Период == "03")
					{
						if (f3_1 == (f3_2 + f3_3 + f3_4))
						{
							checkResults.Add(Success(message));
						}
						else
						{
							checkResults.Add(Error(message));
						}
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№67. Показатель ""Р1.Табл.3.стр.7 гр.3"" <= ""Р1.Табл.3.стр.4 гр.3""  ";
				if (t2.IsNotNull())
				{
					// No null test is needed because both operands are derived values.
					if (f3_1 <= t3_4_3)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№68. Показатель ""Р1.Табл.3.стр.7 гр.3"" >= 0  ";
				if (t2.IsNotNull())
				{
					if (f3_1 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№69. Показатель ""Р1.Табл.3.стр.8 гр.3"" = 0 , если в таблице 3.1 нет ни одной записи ";
				// IsNull here means table 3.1 is absent altogether.
				if (t2.IsNotNull() && t3_1.IsNull())
				{
					if (f4_1 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№70. Показатель ""Р1.Табл.3.стр.8 гр.3"" = Сумме Т3 стр 8 по графам 4,5,6, если расчет за 1 квартал ";
				if (t2.Т3стр8гр3 != null)
				{
					if (!t1.Период.IsNullEmpty() && t1.Период == "03")
					{
						// Columns 4 and 6 are added raw and column 5 through f4_5, where a blank
						// counts as 0. A blank column 4 or 6 makes the sum null and the rule an
						// Error.
						if (t2.Т3стр8гр3 == ((t2.Т3стр8гр4 + f4_5) + (t2.Т3стр8гр6)))
						{
							checkResults.Add(Success(message));
						}
						else
						{
							checkResults.Add(Error(message));
						}
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№71. Показатель ""Р1.Табл.3.стр.8 гр.3"" < ""Р1.Табл.3.стр.4 гр.3""  ";
				// Row 8 column 3, with blank as 0, against the derived row 4. Example: row 8 = 100
				// and row 4 = 750 pass.
				if (t2.IsNotNull())
				{
					if (f4_1 <= t3_4_3)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№72. Показатель ""Р1.Табл.4.стр.1 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 091 ";
				// Rules 72 to 77 share one shape: with Раздел1 present and a filled code other
				// than 091, one table 4 cell must be 0.
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "091")
					{
						if (t31_1_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№73. Показатель ""Р1.Табл.4.стр.1 гр.4"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 091 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "091")
					{
						if (t31_1_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№74. Показатель ""Р1.Табл.4.стр.2 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 091 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "091")
					{
						if (t31_2_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№75. Показатель ""Р1.Табл.4.стр.2 гр.4"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 091 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "091")
					{
						if (t31_2_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№76. Показатель ""Р1.Табл.4.стр.3 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 091 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "091")
					{
						if (t32_1_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№77. Показатель ""Р1.Табл.4.стр.3 гр.4"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 091 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "091")
					{
						if (t32_1_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№78. Показатель ""Р1.Табл.4.стр.1 гр.3"" >= 7 , если показатель Титульного листа  ""шифр страхователя "" = 091 и дата в т4 стр5 гр3 <1 октября предыдущего года ";
				if (t2.IsNotNull())
				{
					// Rules 78 to 84 nest the same tests in order: Раздел1 present, code 091, a
					// filled year, then the date window. The first test that fails gives
					// NotChecked.
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
					{
						if (t1.КалендарныйГод != null)
						{
							// The boundary is October 1 of the reporting year minus one day, i.e.
							// September 30. Rules 79, 83 and 84 use the same date with >=, so a
							// filled date selects exactly one group. A blank date makes both
							// comparisons false and leaves every rule in both groups NotChecked.
							DateTime t4_1_t4_1_3_cond = new DateTime((int)t1.КалендарныйГод, 10, 1).AddDays(-1);
							if (t2.Т4стр5гр3 < t4_1_t4_1_3_cond)
							{
								// With a date before the boundary, row 1 column 3 must be at least
								// 7: a value of 6 fails and 7 passes.
								if (t31_1_1 >= 7)
									checkResults.Add(Success(message));
								else
									checkResults.Add(Error(message));
							}
							else
								checkResults.Add(NotChecked(message));
						}
						else
							checkResults.Add(NotChecked(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№79. Показатель ""Р1.Табл.4.стр.1 гр.4"" >= 7 , если показатель Титульного листа  ""шифр страхователя "" = 091 и дата в т4 стр5 гр3 >= 1 октября предыдущего года ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
					{
						if (t1.КалендарныйГод != null)
						{
							DateTime t4_1_t4_1_4_cond = new DateTime((int)t1.КалендарныйГод, 10, 1).AddDays(-1);

							// Same boundary as rule 78, compared with >=, so with a filled date
							// rules 78 and 79 are never both checked.
							if (t2.Т4стр5гр3 >= t4_1_t4_1_4_cond)
							{
								if (t31_1_2 >= 7)
									checkResults.Add(Success(message));
								else
									checkResults.Add(Error(message));
							}
							else
								checkResults.Add(NotChecked(message));
						}
						else
							checkResults.Add(NotChecked(message));

					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№80. Показатель ""Р1.Табл.4.стр.1 гр.4"" = титульный лист ""численность работников"" , если показатель Титульного листа  ""шифр страхователя "" = 091 и дата в т4 стр5 гр3 >= 1 октября предыдущего года ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
					{
						if (t1.КалендарныйГод != null)
						{
							// This rule builds its boundary from КалендарныйГод − 1, the previous
							// year, while rules 78, 79 and 81–84 use the reporting year.
							DateTime t4_1_t4_1_5_cond = new DateTime((int)(t1.КалендарныйГод - 1), 10, 1).AddDays(-1);
							if (t2.Т4стр5гр3 >= t4_1_t4_1_5_cond)
							{
								// Exact match with the title-page headcount, with a blank counting
								// as 0 on both sides.
								if (t31_1_2 == t1_1_value)
									checkResults.Add(Success(message));
								else
									checkResults.Add(Error(message));
							}
							else
								checkResults.Add(NotChecked(message));
						}
						else
							checkResults.Add(NotChecked(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№81. Показатель ""Р1.Табл.4.стр.2 гр.3"" > 0 , если показатель Титульного листа  ""шифр страхователя "" = 091 и дата в т4 стр5 гр3 <1 октября предыдущего года ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
					{
						if (t1.КалендарныйГод != null)
						{
							DateTime t4_2_t4_1_6_cond = new DateTime((int)t1.КалендарныйГод, 10, 1).AddDays(-1);

							if (t2.Т4стр5гр3 < t4_2_t4_1_6_cond)
							{
								// Strictly positive: a blank row 2 column 3 counts as 0 and fails.
								if (t31_2_1 > 0)
									checkResults.Add(Success(message));
								else
									checkResults.Add(Error(message));
							}
							else
								checkResults.Add(NotChecked(message));
						}
						else
							checkResults.Add(NotChecked(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№82. Показатель ""Р1.Табл.4.стр.3 гр.3"" > 0 , если показатель Титульного листа  ""шифр страхователя "" = 091 и дата в т4 стр5 гр3 <1 октября предыдущего года ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
					{
						if (t1.КалендарныйГод != null)
						{
							DateTime t4_1_t4_1_7_cond = new DateTime((int)t1.КалендарныйГод, 10, 1).AddDays(-1);
							if (t2.Т4стр5гр3 < t4_1_t4_1_7_cond)
							{
								if (t32_1_1 > 0)
									checkResults.Add(Success(message));
								else
									checkResults.Add(Error(message));
							}
							else
								checkResults.Add(NotChecked(message));
						}
						else
							checkResults.Add(NotChecked(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№83. Показатель ""Р1.Табл.4.стр.2 гр.4"" > 0 , если показатель Титульного листа  ""шифр страхователя "" = 091 и дата в т4 стр5 гр3 >= 1 октября предыдущего года ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
					{
						if (t1.КалендарныйГод != null)
						{
							DateTime t4_1_t4_1_8_cond = new DateTime((int)t1.КалендарныйГод, 10, 1).AddDays(-1);

							if (t2.Т4стр5гр3 >= t4_1_t4_1_8_cond)
							{
								if (t31_2_2 > 0)
									checkResults.Add(Success(message));
								else
									checkResults.Add(Error(message));
							}
							else
								checkResults.Add(NotChecked(message));
						}
						else
							checkResults.Add(NotChecked(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№84. Показатель ""Р1.Табл.4.стр.3 гр.4"" > 0 , если показатель Титульного листа  ""шифр страхователя "" = 091 и дата в т4 стр5 гр3 >= 1 октября предыдущего года ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
					{
						if (t1.КалендарныйГод != null)
						{
							DateTime t4_1_t4_1_9_cond = new DateTime((int)t1.КалендарныйГод, 10, 1).AddDays(-1);
							if (t2.Т4стр5гр3 >= t4_1_t4_1_9_cond)
							{
								if (t32_1_2 > 0)
									checkResults.Add(Success(message));
								else
									checkResults.Add(Error(message));
							}
							else
								checkResults.Add(NotChecked(message));
						}
						else
							checkResults.Add(NotChecked(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№85. Показатель ""Р1.Табл.4.стр.3 гр.3"" <= ""Р1.Табл.4.стр.2 гр.3"" ";
				// Rules 85 and 86 need both table 4 cells filled, and then require row 3 not to
				// exceed row 2.
				if (t2.Т4стр3гр3 != null)
				{
					if (t2.Т4стр2гр3 != null)
					{
						if (t2.Т4стр3гр3 <= t2.Т4стр2гр3)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№86. Показатель ""Р1.Табл.4.стр.3 гр.4"" <= ""Р1.Табл.4.стр.2 гр.4"" ";
				if (t2.Т4стр3гр4 != null)
				{
					if (t2.Т4стр2гр4 != null)
					{
						if (t2.Т4стр3гр4 <= t2.Т4стр2гр4)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№87. Показатель ""Р1.Табл.4.стр.5 гр.3"" не должен быть заполнен , если показатель Титульного листа  ""шифр страхователя "" не равен 091 ";

				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "091")
				{
					// new DateTime() is DateTime.MinValue. A date left at that default counts as
					// unfilled, the same as null.
					if (t2.Т4стр5гр3 == new DateTime() || t2.Т4стр5гр3 == null)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));

				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№88. Показатель ""Р1.Табл.4.стр.5 гр.3"" обязателен к заполнению , если показатель Титульного листа  ""шифр страхователя "" = 091 ";
				if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "091")
				{
					// Only a null date is an Error here; any filled value passes.
					if (t2.Т4стр5гр3 != null)
					{
						checkResults.Add(Success(message));
					}
					else
					{
						checkResults.Add(Error(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№89. Показатель ""Р1.Табл.4.1.стр.1 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 121 ";
				// Rules 89 and 90 want both table 4.1 cells to be 0 for a filled code other than
				// 121. Rules 91 and 92 want them positive for 121.
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "121")
					{
						if (t41_1_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№90. Показатель ""Р1.Табл.4.1.стр.2 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 121 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "121")
					{
						if (t41_1_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№91. Показатель ""Р1.Табл.4.1.стр.1 гр.3"" > 0 , если показатель Титульного листа  ""шифр страхователя "" = 121 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "121")
					{
						if (t41_1_1 > 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№92. Показатель ""Р1.Табл.4.1.стр.2 гр.3"" > 0 , если показатель Титульного листа  ""шифр страхователя "" = 121 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "121")
					{
						if (t41_1_2 > 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№93. Показатель ""Р1.Табл.4.1.стр.2 гр.3"" <= ""Р1.Табл.4.1.стр.1 гр.3"" ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() || t1.ШифрСтрахователяЧ1 == "121")
					{
						if (t41_1_2 <= t41_1_1)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№94. Показатель ""Р1.Табл.4.2.стр.1 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				// Rules 94 to 101 repeat one shape over the eight table 4.2 cells, each required
				// to be 0 for a filled code other than 151.
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_1_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№95. Показатель ""Р1.Табл.4.2.стр.1 гр.4"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_1_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№96. Показатель ""Р1.Табл.4.2.стр.2 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_2_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№97. Показатель ""Р1.Табл.4.2.стр.2 гр.4"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_2_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№98. Показатель ""Р1.Табл.4.2.стр.3 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_3_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№99. Показатель ""Р1.Табл.4.2.стр.3 гр.4"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_3_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№100. Показатель ""Р1.Табл.4.2.стр.4 гр.3"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_4_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№101. Показатель ""Р1.Табл.4.2.стр.4 гр.4"" = 0 , если показатель Титульного листа  ""шифр страхователя "" не равен 151 ";
				if (t2.IsNotNull())
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 != "151")
					{
						if (t42_4_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№102.1 Показатель ""Р1.Табл.4.2.стр.1 гр.3"" > 0 , если показатель Титульного листа  ""шифр страхователя "" = 151 ";
				// Tested on the raw cell, so a blank row 1 column 3 gives NotChecked even for code
				// 151.
				if (t2.Т42стр1гр3 != null)
				{
					if (!t1.ШифрСтрахователяЧ1.IsNullEmpty() && t1.ШифрСтрахователяЧ1 == "151")
					{
						if (t2.Т42стр1гр3 > 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№102.2 Показатель ""Р1.Табл.4.2.стр.1 гр.3"" >= Суммы т 4.2 строк 2..4 по гр 3 ";
				if (t2.IsNotNull())
				{
					// Blanks count as 0 on both sides. Example: row 1 = 10 with rows 2 to 4 of 3,
					// 4 and 2 passes, since 10 >= 9.
					if (t42_1_1 >= (t42_2_1 + t42_3_1 + t42_4_1))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№103. Показатель ""Р1.Табл.4.2.стр.1 гр.4"" >= Суммы т 4.2 строк 2..4 по гр 4 ";
				if (t2.IsNotNull())
				{
					// The column 4 version of rule 102.2, with blanks as 0.
					if (t42_1_2 >= (t42_2_2 + t42_3_2 + t42_4_2))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№104. Показатель ""Р1.Табл.4.2.стр.1 гр.4"" = 0, если расчет не за год ";
				// A null Период is not equal to "12", so a blank period makes this rule apply.
				if (t1.Период != "12" && t2.IsNotNull())
				{
					if (t42_1_2 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№105. Показатель ""Р1.Табл.4.3.  гр.4"" принадлежит расчетному периоду ";
				if (t3_3.IsNotNull())
				{
					// Inclusive range from January 1 to November 30 of the reporting year, so a
					// date in December fails. Rule 106 repeats these bounds for column 5. A blank
					// year throws at the cast and the catch ends the run.
					DateTime t4_3_1_cond1 = new DateTime((int)t1.КалендарныйГод, 1, 1);
					DateTime t4_3_1_cond2 = new DateTime((int)t1.КалендарныйГод, 11, 30);

					if (t3_3.Т43гр4 >= t4_3_1_cond1 && t3_3.Т43гр4 <= t4_3_1_cond2)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№106. Показатель ""Р1.Табл.4.3.  гр.5"" принадлежит расчетному периоду ";
				if (t3_3.IsNotNull())
				{
					// The same bounds as rule 105, built again in this rule's own block.
					DateTime t4_3_1_cond1 = new DateTime((int)t1.КалендарныйГод, 1, 1);
					DateTime t4_3_1_cond2 = new DateTime((int)t1.КалендарныйГод, 11, 30);

					if (t3_3.Т43гр5 >= t4_3_1_cond1 && t3_3.Т43гр5 <= t4_3_1_cond2)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№107. Показатель ""Р1.Табл.4.3. гр.4"" <=""Р1.Табл.4.3. гр.5""  ";
				if (t3_3.IsNotNull())
				{
					// Column 4 of table 4.3 may not be later than column 5.
					if (t3_3.Т43гр4 <= t3_3.Т43гр5)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№109. Показатель ""Р1.Табл.4.3. гр.7"" = 0, если дата в т4.3 гр 4 > последней даты 1 месяца отчетного периода или дата в т.4.3 гр5 < первого  числа 1 месяца отчетного периода  ";
				if (t3_3.IsNotNull())
				{
					// Month window for month 1 of the quarter: cond2 is the first day of month
					// format and cond1 its last day. Column 7 must be 0 when the row starts after
					// that month or ends before it. Example with format 4: a row starting in month
					// 5 must have 0 in column 7.
					DateTime t4_3_2_cond1 = new DateTime((int)t1.КалендарныйГод, format + 1, 1).AddDays(-1);
					DateTime t4_3_2_cond2 = new DateTime((int)t1.КалендарныйГод, format, 1);

					// If neither test holds, the row overlaps the quarter's first month and the
					// rule gives NotChecked.
					if (t3_3.Т43гр4 > t4_3_2_cond1 || t3_3.Т43гр5 < t4_3_2_cond2)
						if (t43 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}



				message = @"№110. Показатель ""Р1.Табл.4.3. гр.8"" = 0, если дата в т4.3 гр 4 > последней даты 2 месяца отчетного периода или дата в т.4.3 гр5 < первого  числа 2 месяца отчетного периода  ";
				if (t3_3.IsNotNull())
				{
					// Same window moved to month 2: from the first day of month format + 1 to the
					// last day of that month.
					DateTime t4_3_3_cond1 = new DateTime((int)t1.КалендарныйГод, format + 2, 1).AddDays(-1);
					DateTime t4_3_3_cond2 = new DateTime((int)t1.КалендарныйГод, format + 1, 1);

					// Example with format 7: cond2 is the first day of month 8 and cond1 its last
					// day. A row ending in month 7 must have 0 in column 8.
					if (t3_3.Т43гр4 > t4_3_3_cond1 || t3_3.Т43гр5 < t4_3_3_cond2)
						if (t43_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№111. Показатель ""Р1.Табл.4.3. гр.9"" = 0, если дата в т4.3 гр 4 > последней даты 3 месяца отчетного периода или дата в т.4.3 гр5 < первого  числа 3 месяца отчетного периода  ";
				if (t3_3.IsNotNull())
				{
					DateTime t4_3_4_cond1;

					if ((format + 3) <= 12)
					{
						t4_3_4_cond1 = new DateTime((int)t1.КалендарныйГод, format + 3, 1).AddDays(-1);
					}
					else
					{
						// Fourth quarter: month format + 3 would be 13, so the end is January 1 of
						// the next year minus one day. The cast applies before + 1, so the
						// addition is on an int.
						t4_3_4_cond1 = new DateTime((int)t1.КалендарныйГод + 1, format - 9, 1).AddDays(-1);
					}

					// The start of month 3 is month format + 2, which is at most 12, so it needs
					// no rollover.
					DateTime t4_3_4_cond2 = new DateTime((int)t1.КалендарныйГод, format + 2, 1);

					if (t3_3.Т43гр4 > t4_3_4_cond1 || t3_3.Т43гр5 < t4_3_4_cond2)
						if (t43_2 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					else
						checkResults.Add(NotChecked(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№112. Показатель ""Р1.Табл.5.стр.3 гр.6"" <= ""Р1.Табл.5.стр.4 гр.6""+""Р1.Табл.5.стр.5 гр.6""";
				if (t3.IsNotNull())
				{
					// Row 3 column 6 may not exceed rows 4 and 5 together, with blanks as 0.
					// Example: 50 against 30 + 20 passes.
					if (t51_3_6 <= t51_4_6 + t51_5_6)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№114. Показатель ""Р1.Табл.5.стр.3 гр.6"" >= ""Р1.Табл.5.стр.4 гр.6""";
				if (t3.Т5стр3гр6 != null)
				{
					// A blank row 4 column 6 makes the lifted >= false, so the rule is an Error
					// whenever row 3 is filled.
					if (t3.Т5стр3гр6 >= t3.Т5стр4гр6)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№115. Показатель ""Р1.Табл.5.стр.3 гр.6"" >= ""Р1.Табл.5.стр.5 гр.6""";
				if (t3.IsNotNull())
				{
					// Unlike rule 114, this rule counts blanks as 0, so a blank row 5 passes
					// whenever row 3 is not negative.
					if (t51_3_6 >= t51_5_6)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№118. Показатель ""Р1.Табл.5.стр.3 гр.9"" <= ""Р1.Табл.5.стр.4 гр.9"" + ""Р1.Табл.5.стр.5 гр.9""";
				if (t3.IsNotNull())
				{
					// Rules 118 to 120 follow rules 112 to 115 for column 9, with blanks as 0
					// throughout.
					if (t51_3_9 <= t51_4_9 + t51_5_9)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№119. Показатель ""Р1.Табл.5.стр.3 гр.9"" >= ""Р1.Табл.5.стр.4 гр.9"" ";
				if (t3.IsNotNull())
				{
					if (t51_3_9 >= t51_4_9)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№120. Показатель ""Р1.Табл.5.стр.3 гр.9"" >= ""Р1.Табл.5.стр.5 гр.9"" ";
				if (t3.IsNotNull())
				{
					if (t51_3_9 >= t51_5_9)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№121. Показатель ""Р1.Табл.5.стр.3 гр.15"" <= ""Р1.Табл.5.стр.4 гр.15"" + ""Р1.Табл.5.стр.5 гр.15""";
				if (t3.IsNotNull())
				{
					// Rules 121 and 122 do the same for column 15.
					if (t51_3_15 <= t51_4_15 + t51_5_15)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№122. Показатель ""Р1.Табл.5.стр.3 гр.15"" >= ""Р1.Табл.5.стр.4 гр.15"" ";
				if (t3.IsNotNull())
				{
					if (t51_3_15 >= t51_4_15)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№123. Показатель ""Р1.Табл.5.стр.3 гр.15"" >=  ""Р1.Табл.5.стр.5 гр.15""";
				if (t3.Т5стр3гр15 != null)
				{
					// A blank row 5 column 15 makes the lifted >= false, so the rule is an Error
					// whenever row 3 is filled.
					if (t3.Т5стр3гр15 >= t3.Т5стр5гр15)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				//------------------Таблица 2--------------------------

				message = @"№Р2.1. Показатель ""Р2. код по ОКВЭД"" обязательно к заполнению, eсли присутствует раздел СКЕ";
				if (t3.IsNotNull() && t4.IsNotNull())
				{
					// The empty-string test comes first. A null code passes it but then fails
					// IsNotNull, so both blank and empty codes are Errors.
					if (t3.Т6кодПоОКВЭД != "" && t3.Т6кодПоОКВЭД.IsNotNull())
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.2. Показатель ""Численность работающих инвалидов"" > 0, если Т6 стр 4 гр 3 > 0 ";
				// Т6стр4гр3 is nullable. A blank value makes the lifted > false, so the rule
				// reports NotChecked.
				if (t3.IsNotNull() && t3.Т6стр4гр3 > 0)
				{
					if (t62_4_0_0 > 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.3. Показатель ""Численность работников, занятых на работах с вредными и(или) опасными производственными факторами "" > 0, если Т10 стр 2 гр 7 > 0 ";
				// Same blank handling as rule Р2.2, here on table 10 row 2 column 7.
				if (t3.IsNotNull() && t3.Т10стр2гр7 > 0)
				{
					if (t62_5_0_0 > 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.4. Показатель ""T.6 стр5"" > 0 ";
				// A filled table 6 row 5 must be positive; 0 is an Error.
				if (t3.IsNotNull() && t3.Т6стр5 != null)
				{
					if (t3.Т6стр5 > 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.5. Показатель ""T.6 стр2 гр3"" >= 0 ";
				// A blank row 2 column 3 gives NotChecked; only a negative value is an Error.
				if (t3.IsNotNull() && t3.Т6стр2гр3 != null)
				{
					if (t3.Т6стр2гр3 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.6. Показатель ""T.6 стр2 гр3"" = сумма Т6 по строке 2 граф 4,5,6 , если расчет за 1-квартал ";
				// First quarter only. Blanks count as 0 on both sides, and the sum must match
				// exactly.
				if (t3.IsNotNull() && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					if (t62_3_0 == (t62_4_0 + t62_5_0 + t62_6_0))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.7. Показатель ""T.6 стр3 гр3"" = сумма Т6 по строке 3 граф 4,5,6, если расчет за 1-квартал  ";
				if (t3.IsNotNull() && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					// The row 3 version of rule Р2.6.
					if (t63_0 == (t63_1 + t63_2 + t63_3))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.8.1. Показатель ""T.6 стр3 гр3"" >= 0";
				if (t3.IsNotNull())
				{
					// A blank counts as 0 and passes.
					if (t63_0 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.8.2 Показатель ""T.6 стр4 гр3"" >= 0";
				if (t3.IsNotNull())
				{
					if (t64_1_0 >= 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.9. Показатель ""T.6 стр4 гр3"" = сумма Т6 по строке 4 граф 4,5,6, если расчет за 1-квартал  ";
				if (t3.IsNotNull() && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					// The row 4 version of rule Р2.6.
					if (t64_1_0 == (t64_2_0 + t64_3_0 + t64_4_0))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.10. Показатель ""T.6 стр4 гр3"" <= ""T.6 стр3 гр3""   ";
				if (t3.IsNotNull())
				{
					// Row 4 column 3 may not exceed row 3 column 3, with blanks as 0.
					if (t64_1_0 <= t63_0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}

				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.9. Показатель ""T.6 стр4 гр3"" = 0, если "" Численностть работающих инвалидов"" = 0 ";
				// Applies when t62_4_0_0 is 0, a blank included; table 6 row 4 column 3 must then
				// be 0 too.
				if (t3.IsNotNull() && t62_4_0_0 == 0)
				{
					if (t64_1_0 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.10. Показатель ""T.7 стр2 гр1"" = 0, если расчет за 1-й квартал   ";
				if (t3.IsNotNull() && !t1.Период.IsNullEmpty() && t1.Период == "03")
				{
					// A blank counts as 0 and passes.
					if (t7_1_2 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.15. Показатель ""T.7 стр11 гр3"" = 0, если ""T.7 стр14 гр3"" = 0 и  ""T.7 стр16 гр3"" = 0 ";
				if (t3.IsNotNull())
				{
					if (t3.Т7стр11гр3 != null)
					{
						// A blank row 14 or any blank part of row 16 makes its test false, and the
						// rule reports NotChecked.
						if (t7_1_16 == 0 && t3.Т7стр14гр3 == 0)
						{
							if (t3.Т7стр11гр3 == 0)
								checkResults.Add(Success(message));
							else
								checkResults.Add(Error(message));
						}
						else
						{
							checkResults.Add(NotChecked(message));
						}
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.16. Показатель ""T.7 стр15 начало отчетного периода"" = 0, если расчет за 1 квартал ";
				if (t3.IsNotNull())
				{
					if (!t1.Период.IsNullEmpty() && t1.Период == "03")
					{
						// A blank start-of-period value counts as 0 and passes.
						if (t7_6_1 == 0)
							checkResults.Add(Success(message));
						else
							checkResults.Add(Error(message));
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.17. Показатель ""T.7 стр16 начало отчетного периода"" = 0, если расчет за 1 квартал ";
				if (t3.IsNotNull())
				{
					// Reads the raw start-of-period value, so a blank cell gives NotChecked, while
					// rule Р2.16 treats a blank row 15 value as 0.
					if (t3.Т7стр16НачОтчПер != null)
					{
						if (!t1.Период.IsNullEmpty() && t1.Период == "03")
						{
							if (t3.Т7стр16НачОтчПер == 0)
								checkResults.Add(Success(message));
							else
								checkResults.Add(Error(message));
						}
						else
						{
							checkResults.Add(NotChecked(message));
						}
					}
					else
					{
						checkResults.Add(NotChecked(message));
					}
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Р2.18. Показатель ""T.7 стр20 гр3 "" <= ""T.7 стр19 гр3 """;
				if (t3.IsNotNull())
				{
					// Blanks count as 0 on both sides.
					if (t83_2 <= t83_1)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.19. Показатель ""T.7 стр15 гр 3"" = ""T.8 стр10 гр 4""";
				if (t3.IsNotNull())
				{
					// The ±0.01 tolerance absorbs rounding in the two four-term sums.
					double t2_2_value1 = t7_6 - t8_4;
					if (t2_2_value1 < 0.01 && t2_2_value1 > -0.01)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Р2.23. Показатель ""T.9 стр2 гр 3"" <= ""T.9 стр1 гр 3""";
				if (t3.IsNotNull() && t3.Т9стр2гр3 != null)
				{
					// A blank row 1 makes the comparison false, which is an Error.
					if (t3.Т9стр2гр3 <= t3.Т9стр1гр3)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

				message = @"№Р2.24. Показатель ""T.9 стр5 гр 3"" <= ""T.9 стр4 гр 3""";
				if (t3.IsNotNull() && t3.Т9стр5гр3 != null)
				{
					// Row 5 is compared with rows 1 and 3 together; blanks on the right count as
					// 0.
					if (t9_3_1 <= (t9_1_1 + t9_2_1))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Р2.25. Показатель ""T.10 стр1 гр 3"" >= ""T.10 стр1 гр 4""";
				if (t3.IsNotNull() && t3.Т10стр1гр3 != null && t3.Т10стр1гр4 != null)
				{
					// Both columns must be filled before they are compared.
					if (t3.Т10стр1гр3 >= t3.Т10стр1гр4)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Р2.26. Показатель ""T.10 стр1 гр 4"" >= ""T.10 стр1 гр 5"" + ""T.10 стр1 гр 6""";
				if (t3.IsNotNull() && t3.Т10стр1гр4 != null && t3.Т10стр1гр5 != null && t3.Т10стр1гр6 != null)
				{
					// All three cells must be filled, so the lifted sum here is never null.
					if (t3.Т10стр1гр4 >= (t3.Т10стр1гр5 + t3.Т10стр1гр6))
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Р2.27. Показатель ""T.10 стр2 гр 7"" >= ""T.10 стр2 гр 8"" ";
				if (t3.IsNotNull())
				{
					// Blanks count as 0: a blank column 7 passes only when column 8 is at most 0,
					// a blank included.
					if (t10_1_1 >= t10_1_2)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Р2.28. Показатель ""T.10 стр2 гр 7"" = 0, если ""Численность работников, занятых на работах с вредными и(или) опасными производственными факторами"" = 0 ";
				// Rules Р2.28 and Р2.29 split on the headcount being 0 or positive, so a negative
				// headcount gives NotChecked in both.
				if (t3.IsNotNull() && t62_5_0_0 == 0)
				{
					// A blank column 7 counts as 0 and passes when the headcount is 0.
					if (t10_1_1 == 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}


				message = @"№Р2.29. Показатель ""T.10 стр2 гр 7"" > 0, если ""Численность работников, занятых на работах с вредными и(или) опасными производственными факторами"" > 0 ";
				// Example: a headcount of 5 with a blank table 10 row 2 column 7 fails, since the
				// blank counts as 0.
				if (t3.IsNotNull() && t62_5_0_0 > 0)
				{
					if (t10_1_1 > 0)
						checkResults.Add(Success(message));
					else
						checkResults.Add(Error(message));
				}
				else
				{
					checkResults.Add(NotChecked(message));
				}

			}
			catch (Exception ex)
			{
				// Any exception stops the remaining rules, and that includes a deserialization
				// failure. Results already added are kept, and one Error entry carrying the
				// exception message is appended, so the result count then differs from a full run.
				checkResults.Add(new ControlCheckResult() { CheckStatus = DocumentCheckStatus.Error, Description = ex.Message });
			}
			finally
			{
				// Rewinds the caller's stream on every path so it can be read again. Setting
				// Position needs a seekable stream; on a non-seekable one it throws
				// NotSupportedException from this block instead of returning the results.
				documentContent.Position = 0;
			}
			return checkResults;
		}
	}
}
