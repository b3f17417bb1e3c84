/*
 * Maps one report section between XML and typed values. XmlSerializer reads and writes a public
 * string property for each attribute. Each typed property parses that string on every read and
 * formats it back on every write, using the base helpers GetDoubleFromString, GetDateFromString
 * and ToString. Two nested tables, Табл31 and Табл43, are child elements built the same way and
 * reached through their own interfaces. Data goes from the file into the raw strings during
 * deserialization, comes out as double? or DateTime? when a typed getter runs, and returns to the
 * file through the same strings. The typed properties keep no state of their own, so both paths
 * share those strings.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel
{
    /// <summary>
    /// Section one of the report. Each figure is stored twice. The underscore property holds the
    /// raw attribute text that XmlSerializer reads and writes. The matching unprefixed property
    /// converts that text to a typed value and back. The XML attribute and element names are the
    /// file format. The C# property names are not, so a property can be renamed freely, but its
    /// attribute name cannot.
    /// </summary>
    public class Раздел1 : BaseXmlObject, Раздел1Тип
    {

        /// <summary>
        /// The activity code stays a string in both directions, with no numeric conversion, so its
        /// text is written back exactly as read.
        /// </summary>
        [XmlAttribute("OKVED")]
        public string _т1кодПоОКВЭД
        {
            get;
            set;
        }

        /// <summary>
        /// Raw attribute properties are public only because XmlSerializer needs a public getter and
        /// setter to fill them. Callers should use the typed properties below, so that reading and
        /// writing go through the same conversion.
        /// </summary>
        [XmlAttribute("S2R1")]
        public string _т1стр1гр3 { get; set; }

        /// <summary>
        /// S2R3 feeds row 2 and S2R2 feeds row 4 further down, so the R number in these S2 names
        /// does not follow the row numbers of this table.
        /// </summary>
        [XmlAttribute("S2R3")]
        public string _т1стр2гр1НачРасП { get; set; }

        /// <summary>
        /// Ch1 to Ch3 hold months 1 to 3 of row 2, after the period-start value that S2R3 holds.
        /// </summary>
        [XmlAttribute("Ch1")]
        public string _т1стр2гр11мес { get; set; }

        [XmlAttribute("Ch2")]
        public string _т1стр2гр12мес { get; set; }

        [XmlAttribute("Ch3")]
        public string _т1стр2гр13мес { get; set; }

        /// <summary>
        /// Rows 3, 5 and 6 share one layout under the prefixes N, NRe and S2F. Suffix 0 is the
        /// period start and suffixes 1 to 3 are the months.
        /// </summary>
        [XmlAttribute("N0")]
        public string _т1стр3гр1НачОтП { get; set; }

        [XmlAttribute("N1")]
        public string _т1стр3гр11мес { get; set; }

        [XmlAttribute("N2")]
        public string _т1стр3гр12мес { get; set; }

        [XmlAttribute("N3")]
        public string _т1стр3гр13мес { get; set; }

        /// <summary>
        /// Row 4 has only column 3. It has no period-start or month split.
        /// </summary>
        [XmlAttribute("S2R2")]
        public string _т1стр4гр3 { get; set; }

        [XmlAttribute("NRe0")]
        public string _т1стр5гр1НачОтП { get; set; }

        [XmlAttribute("NRe1")]
        public string _т1стр5гр11мес { get; set; }

        [XmlAttribute("NRe2")]
        public string _т1стр5гр12мес { get; set; }

        [XmlAttribute("NRe3")]
        public string _т1стр5гр13мес { get; set; }

        [XmlAttribute("S2F0")]
        public string _т1стр6гр1НачОтП { get; set; }

        [XmlAttribute("S2F1")]
        public string _т1стр6гр11мес { get; set; }

        [XmlAttribute("S2F2")]
        public string _т1стр6гр12мес { get; set; }

        [XmlAttribute("S2F3")]
        public string _т1стр6гр13мес { get; set; }

        /// <summary>
        /// Row numbering jumps from 7 to 9 here, and later skips 10, 13 and 18. No property exists
        /// for those rows of table one.
        /// </summary>
        [XmlAttribute("S2N")]
        public string _т1стр7гр3 { get; set; }

        /// <summary>
        /// Rows 9, 19 and 20 use word-style attribute names rather than the S2R pattern, so a
        /// search for S2R names will not find them.
        /// </summary>
        [XmlAttribute("PribevioDebt")]
        public string _т1стр9гр3 { get; set; }

        /// <summary>
        /// S2R18 and S2R19 feed rows 11 and 12, seven ahead of the row number. S2R20 and S2R21 feed
        /// rows 14 and 15, only six ahead, so the offset cannot be applied as one rule.
        /// </summary>
        [XmlAttribute("S2R18")]
        public string _т1стр11гр3 { get; set; }

        [XmlAttribute("S2R19")]
        public string _т1стр12гр3 { get; set; }

        [XmlAttribute("S2R20")]
        public string _т1стр14гр3 { get; set; }

        [XmlAttribute("S2R21")]
        public string _т1стр15гр3НачОтП { get; set; }

        /// <summary>
        /// Row 15 takes its period start from S2R21 but its months from Re1 to Re3, so the four
        /// values of one row carry two unrelated name stems.
        /// </summary>
        [XmlAttribute("Re1")]
        public string _т1стр15гр31мес { get; set; }

        [XmlAttribute("Re2")]
        public string _т1стр15гр32мес { get; set; }

        [XmlAttribute("Re3")]
        public string _т1стр15гр33мес { get; set; }

        /// <summary>
        /// The attribute suffixes in this group do not follow the month order. S2R27 is the period
        /// start, S2R29 month 1, S2R30 month 2 and S2R26 month 3. Sorting or renumbering them by
        /// name would swap values between months in the file.
        /// </summary>
        [XmlAttribute("S2R27")]
        public string _т1стр16гр3НачОтП { get; set; }

        [XmlAttribute("S2R29")]
        public string _т1стр16гр31мес { get; set; }

        [XmlAttribute("S2R30")]
        public string _т1стр16гр32мес { get; set; }

        [XmlAttribute("S2R26")]
        public string _т1стр16гр33мес { get; set; }

        /// <summary>
        /// S2R32 serves row 17 and continues after the row 16 group. No property here maps S2R28 or
        /// S2R31.
        /// </summary>
        [XmlAttribute("S2R32")]
        public string _т1стр17гр3 { get; set; }

        [XmlAttribute("InsDebt")]
        public string _т1стр19гр3 { get; set; }

        /// <summary>
        /// InsDelDebt is row 20. It differs from row 19's InsDebt only by the inserted Del.
        /// </summary>
        [XmlAttribute("InsDelDebt")]
        public string _т1стр20гр3 { get; set; }

        /// <summary>
        /// The S3QCase attributes are numbered differently from the rows they feed. Row 3 reads
        /// S3QCase5, row 5 reads S3QCase4 and row 6 reads S3QCase3. Always match by attribute name,
        /// never by position.
        /// </summary>
        [XmlAttribute("S3QCase")]
        public string _т2стр1гр1 { get; set; }

        /// <summary>
        /// Table two names its cells S3R&lt;stem&gt;C&lt;n&gt;, where the column is n plus two. For
        /// example, S3R1C2 is row 1, column 4.
        /// </summary>
        [XmlAttribute("S3R1C1")]
        public string _т2стр1гр3 { get; set; }

        [XmlAttribute("S3R1C2")]
        public string _т2стр1гр4 { get; set; }

        [XmlAttribute("S3R1C3")]
        public string _т2стр1гр5 { get; set; }

        /// <summary>
        /// Row 2 is the only table-two row whose S3QCase suffix matches its row number. Row 1 uses
        /// the unsuffixed S3QCase.
        /// </summary>
        [XmlAttribute("S3QCase2")]
        public string _т2стр2гр1 { get; set; }

        [XmlAttribute("S3R2C1")]
        public string _т2стр2гр3 { get; set; }

        [XmlAttribute("S3R2C2")]
        public string _т2стр2гр4 { get; set; }

        [XmlAttribute("S3R2C3")]
        public string _т2стр2гр5 { get; set; }

        [XmlAttribute("S3QCase5")]
        public string _т2стр3гр1 { get; set; }

        /// <summary>
        /// Row 3 reads the S3R9 attributes and row 4 reads the S3R10 attributes. The R number in
        /// the attribute name is not the row number of this table.
        /// </summary>
        [XmlAttribute("S3R9C1")]
        public string _т2стр3гр3 { get; set; }

        /// <summary>
        /// Rows 3 and 4 have no column 5 property, so no C3 attribute is read for them.
        /// </summary>
        [XmlAttribute("S3R9C2")]
        public string _т2стр3гр4 { get; set; }

        [XmlAttribute("S3QCase6")]
        public string _т2стр4гр1 { get; set; }

        [XmlAttribute("S3R10C1")]
        public string _т2стр4гр3 { get; set; }

        [XmlAttribute("S3R10C2")]
        public string _т2стр4гр4 { get; set; }

        [XmlAttribute("S3QCase4")]
        public string _т2стр5гр1 { get; set; }

        /// <summary>
        /// Row 5 reads S3R4, not S3R5. S3R5 belongs to row 7, in column 4 only.
        /// </summary>
        [XmlAttribute("S3R4C1")]
        public string _т2стр5гр3 { get; set; }

        [XmlAttribute("S3R4C2")]
        public string _т2стр5гр4 { get; set; }

        [XmlAttribute("S3R4C3")]
        public string _т2стр5гр5 { get; set; }

        [XmlAttribute("S3QCase3")]
        public string _т2стр6гр1 { get; set; }

        /// <summary>
        /// Row 6 reads S3R41, a two-digit stem that is not S3R4 followed by a column. Match the
        /// full name S3R41C1 when editing.
        /// </summary>
        [XmlAttribute("S3R41C1")]
        public string _т2стр6гр3 { get; set; }

        [XmlAttribute("S3R41C2")]
        public string _т2стр6гр4 { get; set; }

        [XmlAttribute("S3R41C3")]
        public string _т2стр6гр5 { get; set; }

        /// <summary>
        /// Only column 4 is mapped for rows 7, 8 and 14 of this table. Rows 9 to 11 map column 1,
        /// and rows 10 and 11 also map columns 4 and 5.
        /// </summary>
        [XmlAttribute("S3R5C2")]
        public string _т2стр7гр4 { get; set; }

        /// <summary>
        /// Rows 7 and 8 use the stems S3R5 and S3R6, two below their row numbers.
        /// </summary>
        [XmlAttribute("S3R6C2")]
        public string _т2стр8гр4 { get; set; }

        /// <summary>
        /// Row 9 column 1 is S3RCP7. Rows 10 and 11 extend that stem with 1 and 2, which matches
        /// the S3R71 and S3R72 stems used for their columns 4 and 5.
        /// </summary>
        [XmlAttribute("S3RCP7")]
        public string _т2стр9гр1 { get; set; }

        [XmlAttribute("S3RCP71")]
        public string _т2стр10гр1 { get; set; }

        /// <summary>
        /// S3R71C2 and S3R71C3 are columns 4 and 5 of row 10. No S3R71C1 is mapped, so row 10
        /// column 3 has no property.
        /// </summary>
        [XmlAttribute("S3R71C2")]
        public string _т2стр10гр4 { get; set; }

        [XmlAttribute("S3R71C3")]
        public string _т2стр10гр5 { get; set; }

        [XmlAttribute("S3RCP72")]
        public string _т2стр11гр1 { get; set; }

        [XmlAttribute("S3R72C2")]
        public string _т2стр11гр4 { get; set; }

        [XmlAttribute("S3R72C3")]
        public string _т2стр11гр5 { get; set; }

        /// <summary>
        /// Row 12 reads the S3R3 stem and row 13 reads S3R11. Neither matches its row, and S3R3 is
        /// not row 3, which uses S3R9.
        /// </summary>
        [XmlAttribute("S3R3C2")]
        public string _т2стр12гр4 { get; set; }

        [XmlAttribute("S3R3C3")]
        public string _т2стр12гр5 { get; set; }

        [XmlAttribute("S3R11C2")]
        public string _т2стр13гр4 { get; set; }

        [XmlAttribute("S3R11C3")]
        public string _т2стр13гр5 { get; set; }

        /// <summary>
        /// Row 14 reads S3R8C2. S3R7 followed directly by a column letter has no property. It
        /// appears only inside the longer stems S3R71 and S3R72.
        /// </summary>
        [XmlAttribute("S3R8C2")]
        public string _т2стр14гр4 { get; set; }

        /// <summary>
        /// Columns 3 to 6 of each row share one stem: the bare stem is column 3 and the suffixes
        /// _1, _2 and _3 are columns 4 to 6. The stem number skips as the rows go on: S4 is row 3,
        /// S6 is row 5 and S9 is row 8.
        /// </summary>
        [XmlAttribute("S1")]
        public string _т3стр1гр3 { get; set; }

        [XmlAttribute("S1_1")]
        public string _т3стр1гр4 { get; set; }

        [XmlAttribute("S1_2")]
        public string _т3стр1гр5 { get; set; }

        [XmlAttribute("S1_3")]
        public string _т3стр1гр6 { get; set; }

        /// <summary>
        /// This bare S2 is a separate attribute from the S2R, S2F and S2N names of table one. XML
        /// attribute names match whole, so they do not collide.
        /// </summary>
        [XmlAttribute("S2")]
        public string _т3стр2гр3 { get; set; }

        [XmlAttribute("S2_1")]
        public string _т3стр2гр4 { get; set; }

        [XmlAttribute("S2_2")]
        public string _т3стр2гр5 { get; set; }

        [XmlAttribute("S2_3")]
        public string _т3стр2гр6 { get; set; }

        [XmlAttribute("S4")]
        public string _т3стр3гр3 { get; set; }

        [XmlAttribute("S4_1")]
        public string _т3стр3гр4 { get; set; }

        [XmlAttribute("S4_2")]
        public string _т3стр3гр5 { get; set; }

        [XmlAttribute("S4_3")]
        public string _т3стр3гр6 { get; set; }

        /// <summary>
        /// Table three has no row 4 property, so the jump from S4 to S6 leaves S5 unmapped.
        /// </summary>
        [XmlAttribute("S6")]
        public string _т3стр5гр3 { get; set; }

        [XmlAttribute("S6_1")]
        public string _т3стр5гр4 { get; set; }

        [XmlAttribute("S6_2")]
        public string _т3стр5гр5 { get; set; }

        [XmlAttribute("S6_3")]
        public string _т3стр5гр6 { get; set; }

        [XmlAttribute("S7")]
        public string _т3стр6гр3 { get; set; }

        [XmlAttribute("S7_1")]
        public string _т3стр6гр4 { get; set; }

        [XmlAttribute("S7_2")]
        public string _т3стр6гр5 { get; set; }

        [XmlAttribute("S7_3")]
        public string _т3стр6гр6 { get; set; }

        [XmlAttribute("S8")]
        public string _т3стр7гр3 { get; set; }

        [XmlAttribute("S8_1")]
        public string _т3стр7гр4 { get; set; }

        [XmlAttribute("S8_2")]
        public string _т3стр7гр5 { get; set; }

        [XmlAttribute("S8_3")]
        public string _т3стр7гр6 { get; set; }

        [XmlAttribute("S9")]
        public string _т3стр8гр3 { get; set; }

        [XmlAttribute("S9_1")]
        public string _т3стр8гр4 { get; set; }

        [XmlAttribute("S9_2")]
        public string _т3стр8гр5 { get; set; }

        [XmlAttribute("S9_3")]
        public string _т3стр8гр6 { get; set; }

        /// <summary>
        /// Nested tables are elements, not attributes. When the element is absent from the file,
        /// XmlSerializer leaves this property null, so consumers of the interface-typed accessor
        /// must allow for that.
        /// </summary>
        [XmlElement("F4INOST")]
        public Табл31 _табл31 { get; set; }

        /// <summary>
        /// F4PAT carries table 4.3. Like F4INOST, it is a child element whose own attributes are
        /// mapped by a class further down.
        /// </summary>
        [XmlElement("F4PAT")]
        public Табл43 _табл43 { get; set; }

        /// <summary>
        /// Rows 1 to 3 of table four pair an IT_ name for column 3 with an IT2 name for column 4.
        /// The two prefixes differ by one character, underscore against 2, so a one-character slip
        /// moves a value between columns.
        /// </summary>
        [XmlAttribute("IT_WRK_CNT")]
        public string _т4стр1гр3 { get; set; }

        [XmlAttribute("IT2WRK_CNT")]
        public string _т4стр1гр4 { get; set; }

        [XmlAttribute("IT_PRF_ALL")]
        public string _т4стр2гр3 { get; set; }

        [XmlAttribute("IT2PRF_ALL")]
        public string _т4стр2гр4 { get; set; }

        [XmlAttribute("IT_PRF_SPC")]
        public string _т4стр3гр3 { get; set; }

        [XmlAttribute("IT2PRF_SPC")]
        public string _т4стр3гр4 { get; set; }

        /// <summary>
        /// This date is kept as raw text like every other attribute. Its parsing happens in the
        /// typed getter, not during deserialization, so a bad date does not stop the file from
        /// loading.
        /// </summary>
        [XmlAttribute("IT_ACC_DT")]
        public string _т4стр5гр3 { get; set; }

        /// <summary>
        /// Row 5 breaks the IT_ and IT2 pattern. Both of its columns use the IT_ prefix, with
        /// ACC_DT for column 3 and ACC_NM for column 4. Table four has no row 4.
        /// </summary>
        [XmlAttribute("IT_ACC_NM")]
        public string _т4стр5гр4 { get; set; }

        /// <summary>
        /// Table 4.1 names its two cells OKV_S1 and OKV_S2 by row.
        /// </summary>
        [XmlAttribute("OKV_S1")]
        public string _т41стр1гр3 { get; set; }

        [XmlAttribute("OKV_S2")]
        public string _т41стр2гр3 { get; set; }

        /// <summary>
        /// CUL_SP&lt;n&gt; and CUL_S&lt;n&gt; are row n's columns 3 and 4. The letter P is the only
        /// difference between them.
        /// </summary>
        [XmlAttribute("CUL_SP1")]
        public string _т42стр1гр3 { get; set; }

        [XmlAttribute("CUL_S1")]
        public string _т42стр1гр4 { get; set; }

        [XmlAttribute("CUL_SP2")]
        public string _т42стр2гр3 { get; set; }

        [XmlAttribute("CUL_S2")]
        public string _т42стр2гр4 { get; set; }

        [XmlAttribute("CUL_SP3")]
        public string _т42стр3гр3 { get; set; }

        [XmlAttribute("CUL_S3")]
        public string _т42стр3гр4 { get; set; }

        [XmlAttribute("CUL_SP4")]
        public string _т42стр4гр3 { get; set; }

        [XmlAttribute("CUL_S4")]
        public string _т42стр4гр4 { get; set; }

        #region Раздел 1 Реализация

        /// <summary>
        /// Plain pass-through with no conversion, unlike every other scalar in this region.
        /// </summary>
        public string Т1кодПоОКВЭД
        {
            // When the OKVED attribute is absent, the backing property keeps its default of null,
            // and this getter returns that null as is.
            get { return _т1кодПоОКВЭД; }
            set { _т1кодПоОКВЭД = value; }
        }

        /// <summary>
        /// Every double? figure below follows one pattern. The getter parses the raw attribute with
        /// GetDoubleFromString on each read, and the setter formats with ToString. Nothing is
        /// cached, so a change to the raw string is seen on the next read of the typed property.
        /// </summary>
        public double? Т1стр1гр3
        {
            get { return GetDoubleFromString(_т1стр1гр3); }
            // This one-argument ToString is the helper call, not object.ToString(), which takes no
            // arguments. Its string result replaces the raw attribute text that the serializer
            // writes out.
            set { _т1стр1гр3 = ToString(value); }
        }

        /// <summary>
        /// The typed name ends in НачРасП for this row, while rows 3, 5 and 6 end in НачОтП, so the
        /// period-start properties do not share one suffix.
        /// </summary>
        public double? Т1стр2гр1НачРасП
        {
            get { return GetDoubleFromString(_т1стр2гр1НачРасП); }
            set { _т1стр2гр1НачРасП = ToString(value); }
        }

        /// <summary>
        /// For example, setting Т1стр2гр11мес stores the helper's text in the Ch1 property. The
        /// next serialization writes that text as the Ch1 attribute, and a later read parses the
        /// same text back.
        /// </summary>
        public double? Т1стр2гр11мес
        {
            get { return GetDoubleFromString(_т1стр2гр11мес); }
            set { _т1стр2гр11мес = ToString(value); }
        }

        public double? Т1стр2гр12мес
        {
            get { return GetDoubleFromString(_т1стр2гр12мес); }
            set { _т1стр2гр12мес = ToString(value); }
        }

        public double? Т1стр2гр13мес
        {
            get { return GetDoubleFromString(_т1стр2гр13мес); }
            set { _т1стр2гр13мес = ToString(value); }
        }

        /// <summary>
        /// Row 3's period start reads N0. For this row the month digit in the typed name matches
        /// the attribute digit, so month 1 is N1.
        /// </summary>
        public double? Т1стр3гр1НачОтП
        {
            get { return GetDoubleFromString(_т1стр3гр1НачОтП); }
            set { _т1стр3гр1НачОтП = ToString(value); }
        }

        public double? Т1стр3гр11мес
        {
            get { return GetDoubleFromString(_т1стр3гр11мес); }
            set { _т1стр3гр11мес = ToString(value); }
        }

        public double? Т1стр3гр12мес
        {
            get { return GetDoubleFromString(_т1стр3гр12мес); }
            set { _т1стр3гр12мес = ToString(value); }
        }

        public double? Т1стр3гр13мес
        {
            get { return GetDoubleFromString(_т1стр3гр13мес); }
            set { _т1стр3гр13мес = ToString(value); }
        }

        /// <summary>
        /// Row 4 parses S2R2, the attribute declared after the row 3 group.
        /// </summary>
        public double? Т1стр4гр3
        {
            get { return GetDoubleFromString(_т1стр4гр3); }
            set { _т1стр4гр3 = ToString(value); }
        }

        public double? Т1стр5гр1НачОтП
        {
            get { return GetDoubleFromString(_т1стр5гр1НачОтП); }
            set { _т1стр5гр1НачОтП = ToString(value); }
        }

        public double? Т1стр5гр11мес
        {
            get { return GetDoubleFromString(_т1стр5гр11мес); }
            set { _т1стр5гр11мес = ToString(value); }
        }

        public double? Т1стр5гр12мес
        {
            get { return GetDoubleFromString(_т1стр5гр12мес); }
            set { _т1стр5гр12мес = ToString(value); }
        }

        public double? Т1стр5гр13мес
        {
            get { return GetDoubleFromString(_т1стр5гр13мес); }
            set { _т1стр5гр13мес = ToString(value); }
        }

        public double? Т1стр6гр1НачОтП
        {
            get { return GetDoubleFromString(_т1стр6гр1НачОтП); }
            set { _т1стр6гр1НачОтП = ToString(value); }
        }

        public double? Т1стр6гр11мес
        {
            get { return GetDoubleFromString(_т1стр6гр11мес); }
            set { _т1стр6гр11мес = ToString(value); }
        }

        public double? Т1стр6гр12мес
        {
            get { return GetDoubleFromString(_т1стр6гр12мес); }
            set { _т1стр6гр12мес = ToString(value); }
        }

        public double? Т1стр6гр13мес
        {
            get { return GetDoubleFromString(_т1стр6гр13мес); }
            set { _т1стр6гр13мес = ToString(value); }
        }

        /// <summary>
        /// Row 7 parses S2N, a name that has neither an R nor a digit.
        /// </summary>
        public double? Т1стр7гр3
        {
            get { return GetDoubleFromString(_т1стр7гр3); }
            set { _т1стр7гр3 = ToString(value); }
        }

        /// <summary>
        /// Т1стр9гр3 parses the PribevioDebt attribute. Rows 9, 19 and 20 convert their word-named
        /// attributes with the same helper as the coded ones.
        /// </summary>
        public double? Т1стр9гр3
        {
            get { return GetDoubleFromString(_т1стр9гр3); }
            set { _т1стр9гр3 = ToString(value); }
        }

        public double? Т1стр11гр3
        {
            get { return GetDoubleFromString(_т1стр11гр3); }
            set { _т1стр11гр3 = ToString(value); }
        }

        public double? Т1стр12гр3
        {
            get { return GetDoubleFromString(_т1стр12гр3); }
            set { _т1стр12гр3 = ToString(value); }
        }

        public double? Т1стр14гр3
        {
            get { return GetDoubleFromString(_т1стр14гр3); }
            set { _т1стр14гр3 = ToString(value); }
        }

        public double? Т1стр15гр3НачОтП
        {
            get { return GetDoubleFromString(_т1стр15гр3НачОтП); }
            set { _т1стр15гр3НачОтП = ToString(value); }
        }

        public double? Т1стр15гр31мес
        {
            get { return GetDoubleFromString(_т1стр15гр31мес); }
            set { _т1стр15гр31мес = ToString(value); }
        }

        public double? Т1стр15гр32мес
        {
            get { return GetDoubleFromString(_т1стр15гр32мес); }
            set { _т1стр15гр32мес = ToString(value); }
        }

        public double? Т1стр15гр33мес
        {
            get { return GetDoubleFromString(_т1стр15гр33мес); }
            set { _т1стр15гр33мес = ToString(value); }
        }

        /// <summary>
        /// Typed names follow the row and month, not the attribute. This month-ordered run
        /// therefore maps to S2R27, S2R29, S2R30 and S2R26 in turn.
        /// </summary>
        public double? Т1стр16гр3НачОтП
        {
            get { return GetDoubleFromString(_т1стр16гр3НачОтП); }
            set { _т1стр16гр3НачОтП = ToString(value); }
        }

        public double? Т1стр16гр31мес
        {
            get { return GetDoubleFromString(_т1стр16гр31мес); }
            set { _т1стр16гр31мес = ToString(value); }
        }

        public double? Т1стр16гр32мес
        {
            get { return GetDoubleFromString(_т1стр16гр32мес); }
            set { _т1стр16гр32мес = ToString(value); }
        }

        public double? Т1стр16гр33мес
        {
            get { return GetDoubleFromString(_т1стр16гр33мес); }
            set { _т1стр16гр33мес = ToString(value); }
        }

        public double? Т1стр17гр3
        {
            get { return GetDoubleFromString(_т1стр17гр3); }
            set { _т1стр17гр3 = ToString(value); }
        }

        public double? Т1стр19гр3
        {
            get { return GetDoubleFromString(_т1стр19гр3); }
            set { _т1стр19гр3 = ToString(value); }
        }

        public double? Т1стр20гр3
        {
            get { return GetDoubleFromString(_т1стр20гр3); }
            set { _т1стр20гр3 = ToString(value); }
        }

        /// <summary>
        /// Column 1 of this table holds the value read from an S3QCase attribute. Like the other
        /// cells it is exposed as a double.
        /// </summary>
        public double? Т2стр1гр1
        {
            get { return GetDoubleFromString(_т2стр1гр1); }
            set { _т2стр1гр1 = ToString(value); }
        }

        public double? Т2стр1гр3
        {
            get { return GetDoubleFromString(_т2стр1гр3); }
            set { _т2стр1гр3 = ToString(value); }
        }

        public double? Т2стр1гр4
        {
            get { return GetDoubleFromString(_т2стр1гр4); }
            set { _т2стр1гр4 = ToString(value); }
        }

        public double? Т2стр1гр5
        {
            get { return GetDoubleFromString(_т2стр1гр5); }
            set { _т2стр1гр5 = ToString(value); }
        }

        public double? Т2стр2гр1
        {
            get { return GetDoubleFromString(_т2стр2гр1); }
            set { _т2стр2гр1 = ToString(value); }
        }

        public double? Т2стр2гр3
        {
            get { return GetDoubleFromString(_т2стр2гр3); }
            set { _т2стр2гр3 = ToString(value); }
        }

        public double? Т2стр2гр4
        {
            get { return GetDoubleFromString(_т2стр2гр4); }
            set { _т2стр2гр4 = ToString(value); }
        }

        public double? Т2стр2гр5
        {
            get { return GetDoubleFromString(_т2стр2гр5); }
            set { _т2стр2гр5 = ToString(value); }
        }

        /// <summary>
        /// Row 3 column 1 reads S3QCase5 through _т2стр3гр1. Because the typed name follows the
        /// row, callers never see the mismatched attribute number.
        /// </summary>
        public double? Т2стр3гр1
        {
            get { return GetDoubleFromString(_т2стр3гр1); }
            set { _т2стр3гр1 = ToString(value); }
        }

        /// <summary>
        /// Row 3 has columns 1, 3 and 4 only, so Раздел1Тип offers no Т2стр3гр5 and no Т2стр4гр5.
        /// </summary>
        public double? Т2стр3гр3
        {
            get { return GetDoubleFromString(_т2стр3гр3); }
            set { _т2стр3гр3 = ToString(value); }
        }

        public double? Т2стр3гр4
        {
            get { return GetDoubleFromString(_т2стр3гр4); }
            set { _т2стр3гр4 = ToString(value); }
        }

        public double? Т2стр4гр1
        {
            get { return GetDoubleFromString(_т2стр4гр1); }
            set { _т2стр4гр1 = ToString(value); }
        }

        public double? Т2стр4гр3
        {
            get { return GetDoubleFromString(_т2стр4гр3); }
            set { _т2стр4гр3 = ToString(value); }
        }

        public double? Т2стр4гр4
        {
            get { return GetDoubleFromString(_т2стр4гр4); }
            set { _т2стр4гр4 = ToString(value); }
        }

        /// <summary>
        /// Row 5 column 1 parses S3QCase4, the same number as the S3R4 cells of this row. In rows 3
        /// and 6 the numbers differ.
        /// </summary>
        public double? Т2стр5гр1
        {
            get { return GetDoubleFromString(_т2стр5гр1); }
            set { _т2стр5гр1 = ToString(value); }
        }

        public double? Т2стр5гр3
        {
            get { return GetDoubleFromString(_т2стр5гр3); }
            set { _т2стр5гр3 = ToString(value); }
        }

        public double? Т2стр5гр4
        {
            get { return GetDoubleFromString(_т2стр5гр4); }
            set { _т2стр5гр4 = ToString(value); }
        }

        public double? Т2стр5гр5
        {
            get { return GetDoubleFromString(_т2стр5гр5); }
            set { _т2стр5гр5 = ToString(value); }
        }

        /// <summary>
        /// Row 6 column 1 parses S3QCase3, while its other columns parse S3R41, so the two numbers
        /// in one row disagree.
        /// </summary>
        public double? Т2стр6гр1
        {
            get { return GetDoubleFromString(_т2стр6гр1); }
            set { _т2стр6гр1 = ToString(value); }
        }

        public double? Т2стр6гр3
        {
            get { return GetDoubleFromString(_т2стр6гр3); }
            set { _т2стр6гр3 = ToString(value); }
        }

        public double? Т2стр6гр4
        {
            get { return GetDoubleFromString(_т2стр6гр4); }
            set { _т2стр6гр4 = ToString(value); }
        }

        public double? Т2стр6гр5
        {
            get { return GetDoubleFromString(_т2стр6гр5); }
            set { _т2стр6гр5 = ToString(value); }
        }

        /// <summary>
        /// The column 4 cells of rows 7, 8 and 10 to 14, starting with this one, are public on the
        /// class but absent from Раздел1Тип. Code that holds only the interface cannot read them.
        /// </summary>
        public double? Т2стр7гр4
        {
            get { return GetDoubleFromString(_т2стр7гр4); }
            set { _т2стр7гр4 = ToString(value); }
        }

        public double? Т2стр8гр4
        {
            get { return GetDoubleFromString(_т2стр8гр4); }
            set { _т2стр8гр4 = ToString(value); }
        }

        /// <summary>
        /// Row 9 column 1 parses S3RCP7. Row 9 has no other mapped column.
        /// </summary>
        public double? Т2стр9гр1
        {
            get { return GetDoubleFromString(_т2стр9гр1); }
            set { _т2стр9гр1 = ToString(value); }
        }

        public double? Т2стр10гр1
        {
            get { return GetDoubleFromString(_т2стр10гр1); }
            set { _т2стр10гр1 = ToString(value); }
        }

        /// <summary>
        /// Column 5 is declared before column 4 here. Declaration order does not matter for XML
        /// attributes, so the file is unaffected.
        /// </summary>
        public double? Т2стр10гр5
        {
            get { return GetDoubleFromString(_т2стр10гр5); }
            set { _т2стр10гр5 = ToString(value); }
        }

        public double? Т2стр10гр4
        {
            get { return GetDoubleFromString(_т2стр10гр4); }
            set { _т2стр10гр4 = ToString(value); }
        }

        public double? Т2стр11гр1
        {
            get { return GetDoubleFromString(_т2стр11гр1); }
            set { _т2стр11гр1 = ToString(value); }
        }

        public double? Т2стр11гр4
        {
            get { return GetDoubleFromString(_т2стр11гр4); }
            set { _т2стр11гр4 = ToString(value); }
        }

        public double? Т2стр11гр5
        {
            get { return GetDoubleFromString(_т2стр11гр5); }
            set { _т2стр11гр5 = ToString(value); }
        }

        /// <summary>
        /// Row 12 reads the S3R3 attributes. Only its column 5 is on the interface.
        /// </summary>
        public double? Т2стр12гр4
        {
            get { return GetDoubleFromString(_т2стр12гр4); }
            set { _т2стр12гр4 = ToString(value); }
        }

        public double? Т2стр12гр5
        {
            get { return GetDoubleFromString(_т2стр12гр5); }
            set { _т2стр12гр5 = ToString(value); }
        }

        public double? Т2стр13гр4
        {
            get { return GetDoubleFromString(_т2стр13гр4); }
            set { _т2стр13гр4 = ToString(value); }
        }

        public double? Т2стр13гр5
        {
            get { return GetDoubleFromString(_т2стр13гр5); }
            set { _т2стр13гр5 = ToString(value); }
        }

        /// <summary>
        /// Row 14 exposes a single column 4 value, parsed from S3R8C2, and it is reachable only
        /// through the class.
        /// </summary>
        public double? Т2стр14гр4
        {
            get { return GetDoubleFromString(_т2стр14гр4); }
            set { _т2стр14гр4 = ToString(value); }
        }

        /// <summary>
        /// For rows 1 to 3 the table-three typed properties are grouped by column, and from row 5
        /// on they are grouped by row. Order has no effect, so match each name by its digits, not
        /// its place.
        /// </summary>
        public double? Т3стр1гр3
        {
            get { return GetDoubleFromString(_т3стр1гр3); }
            set { _т3стр1гр3 = ToString(value); }
        }

        public double? Т3стр1гр4
        {
            get { return GetDoubleFromString(_т3стр1гр4); }
            set { _т3стр1гр4 = ToString(value); }
        }

        public double? Т3стр2гр3
        {
            get { return GetDoubleFromString(_т3стр2гр3); }
            set { _т3стр2гр3 = ToString(value); }
        }

        public double? Т3стр2гр4
        {
            get { return GetDoubleFromString(_т3стр2гр4); }
            set { _т3стр2гр4 = ToString(value); }
        }

        public double? Т3стр3гр3
        {
            get { return GetDoubleFromString(_т3стр3гр3); }
            set { _т3стр3гр3 = ToString(value); }
        }

        public double? Т3стр3гр4
        {
            get { return GetDoubleFromString(_т3стр3гр4); }
            set { _т3стр3гр4 = ToString(value); }
        }

        /// <summary>
        /// Column 5 of rows 1 to 3 starts here, after column 4 of all three rows. It reads the _2
        /// suffixes S1_2, S2_2 and S4_2.
        /// </summary>
        public double? Т3стр1гр5
        {
            get { return GetDoubleFromString(_т3стр1гр5); }
            set { _т3стр1гр5 = ToString(value); }
        }

        public double? Т3стр2гр5
        {
            get { return GetDoubleFromString(_т3стр2гр5); }
            set { _т3стр2гр5 = ToString(value); }
        }

        public double? Т3стр3гр5
        {
            get { return GetDoubleFromString(_т3стр3гр5); }
            set { _т3стр3гр5 = ToString(value); }
        }

        /// <summary>
        /// Column 6 reads the _3 suffixes. For example, Т3стр3гр6 parses S4_3.
        /// </summary>
        public double? Т3стр1гр6
        {
            get { return GetDoubleFromString(_т3стр1гр6); }
            set { _т3стр1гр6 = ToString(value); }
        }

        public double? Т3стр2гр6
        {
            get { return GetDoubleFromString(_т3стр2гр6); }
            set { _т3стр2гр6 = ToString(value); }
        }

        public double? Т3стр3гр6
        {
            get { return GetDoubleFromString(_т3стр3гр6); }
            set { _т3стр3гр6 = ToString(value); }
        }

        /// <summary>
        /// Row 5 parses the S6 stem. From here on each row is one block of columns 3 to 6.
        /// </summary>
        public double? Т3стр5гр3
        {
            get { return GetDoubleFromString(_т3стр5гр3); }
            set { _т3стр5гр3 = ToString(value); }
        }

        public double? Т3стр5гр4
        {
            get { return GetDoubleFromString(_т3стр5гр4); }
            set { _т3стр5гр4 = ToString(value); }
        }

        public double? Т3стр5гр5
        {
            get { return GetDoubleFromString(_т3стр5гр5); }
            set { _т3стр5гр5 = ToString(value); }
        }

        public double? Т3стр5гр6
        {
            get { return GetDoubleFromString(_т3стр5гр6); }
            set { _т3стр5гр6 = ToString(value); }
        }

        public double? Т3стр6гр3
        {
            get { return GetDoubleFromString(_т3стр6гр3); }
            set { _т3стр6гр3 = ToString(value); }
        }

        public double? Т3стр6гр4
        {
            get { return GetDoubleFromString(_т3стр6гр4); }
            set { _т3стр6гр4 = ToString(value); }
        }

        public double? Т3стр6гр5
        {
            get { return GetDoubleFromString(_т3стр6гр5); }
            set { _т3стр6гр5 = ToString(value); }
        }

        public double? Т3стр6гр6
        {
            get { return GetDoubleFromString(_т3стр6гр6); }
            set { _т3стр6гр6 = ToString(value); }
        }

        public double? Т3стр7гр3
        {
            get { return GetDoubleFromString(_т3стр7гр3); }
            set { _т3стр7гр3 = ToString(value); }
        }

        public double? Т3стр7гр4
        {
            get { return GetDoubleFromString(_т3стр7гр4); }
            set { _т3стр7гр4 = ToString(value); }
        }

        public double? Т3стр7гр5
        {
            get { return GetDoubleFromString(_т3стр7гр5); }
            set { _т3стр7гр5 = ToString(value); }
        }

        public double? Т3стр7гр6
        {
            get { return GetDoubleFromString(_т3стр7гр6); }
            set { _т3стр7гр6 = ToString(value); }
        }

        /// <summary>
        /// Row 8 is the last table-three row and uses stem S9.
        /// </summary>
        public double? Т3стр8гр3
        {
            get { return GetDoubleFromString(_т3стр8гр3); }
            set { _т3стр8гр3 = ToString(value); }
        }

        public double? Т3стр8гр4
        {
            get { return GetDoubleFromString(_т3стр8гр4); }
            set { _т3стр8гр4 = ToString(value); }
        }

        public double? Т3стр8гр5
        {
            get { return GetDoubleFromString(_т3стр8гр5); }
            set { _т3стр8гр5 = ToString(value); }
        }

        public double? Т3стр8гр6
        {
            get { return GetDoubleFromString(_т3стр8гр6); }
            set { _т3стр8гр6 = ToString(value); }
        }

        /// <summary>
        /// Read-only and typed as the interface, so callers can read the nested table but cannot
        /// replace it through Раздел1Тип. Replacing it means setting the underscore property, which
        /// returns the same object this getter exposes.
        /// </summary>
        public Таблица31Тип Табл31
        {
            // The instance is returned typed as Таблица31Тип, so callers see only the Т31стр1гр5
            // getter. The setter on Табл31 can be reached only by casting to the class.
            get { return _табл31; }
        }

        /// <summary>
        /// Rows 1 to 3 of table four convert the IT_ and IT2 attributes with the same numeric
        /// helper.
        /// </summary>
        public double? Т4стр1гр3
        {
            get { return GetDoubleFromString(_т4стр1гр3); }
            set { _т4стр1гр3 = ToString(value); }
        }

        public double? Т4стр1гр4
        {
            get { return GetDoubleFromString(_т4стр1гр4); }
            set { _т4стр1гр4 = ToString(value); }
        }

        public double? Т4стр2гр3
        {
            get { return GetDoubleFromString(_т4стр2гр3); }
            set { _т4стр2гр3 = ToString(value); }
        }

        public double? Т4стр2гр4
        {
            get { return GetDoubleFromString(_т4стр2гр4); }
            set { _т4стр2гр4 = ToString(value); }
        }

        public double? Т4стр3гр3
        {
            get { return GetDoubleFromString(_т4стр3гр3); }
            set { _т4стр3гр3 = ToString(value); }
        }

        public double? Т4стр3гр4
        {
            get { return GetDoubleFromString(_т4стр3гр4); }
            set { _т4стр3гр4 = ToString(value); }
        }

        /// <summary>
        /// A missing attribute or text that is not a date yields null. Parsing uses the current
        /// culture, so the same text can read
        /// differently on machines with different regional settings.
        /// </summary>
        public DateTime? Т4стр5гр3
        {
            get { return GetDateFromString(_т4стр5гр3); }
            // The setter uses the shared ToString helper, so the date's text form depends on that
            // helper and not on the culture used by the getter.
            set { _т4стр5гр3 = ToString(value); }
        }

        /// <summary>
        /// The IT_ACC_NM attribute is read as a number, like its neighbours, even though the row's
        /// column 3 is a date.
        /// </summary>
        public double? Т4стр5гр4
        {
            get { return GetDoubleFromString(_т4стр5гр4); }
            set { _т4стр5гр4 = ToString(value); }
        }

        /// <summary>
        /// Table 4.1 has two rows, each with a single value in column 3.
        /// </summary>
        public double? Т41стр1гр3
        {
            // Row 1 parses OKV_S1 and row 2 parses OKV_S2.
            get { return GetDoubleFromString(_т41стр1гр3); }
            set { _т41стр1гр3 = ToString(value); }
        }

        public double? Т41стр2гр3
        {
            get { return GetDoubleFromString(_т41стр2гр3); }
            set { _т41стр2гр3 = ToString(value); }
        }

        /// <summary>
        /// Table 4.2 pairs CUL_SP and CUL_S per row, in columns 3 and 4 respectively, over rows 1
        /// to 4.
        /// </summary>
        public double? Т42стр1гр3
        {
            get { return GetDoubleFromString(_т42стр1гр3); }
            set { _т42стр1гр3 = ToString(value); }
        }

        public double? Т42стр1гр4
        {
            get { return GetDoubleFromString(_т42стр1гр4); }
            set { _т42стр1гр4 = ToString(value); }
        }

        public double? Т42стр2гр3
        {
            get { return GetDoubleFromString(_т42стр2гр3); }
            set { _т42стр2гр3 = ToString(value); }
        }

        public double? Т42стр2гр4
        {
            get { return GetDoubleFromString(_т42стр2гр4); }
            set { _т42стр2гр4 = ToString(value); }
        }

        public double? Т42стр3гр3
        {
            get { return GetDoubleFromString(_т42стр3гр3); }
            set { _т42стр3гр3 = ToString(value); }
        }

        public double? Т42стр3гр4
        {
            get { return GetDoubleFromString(_т42стр3гр4); }
            set { _т42стр3гр4 = ToString(value); }
        }

        public double? Т42стр4гр3
        {
            get { return GetDoubleFromString(_т42стр4гр3); }
            set { _т42стр4гр3 = ToString(value); }
        }

        /// <summary>
        /// Row 4 column 4 parses CUL_S4, the last scalar value of the section.
        /// </summary>
        public double? Т42стр4гр4
        {
            get { return GetDoubleFromString(_т42стр4гр4); }
            set { _т42стр4гр4 = ToString(value); }
        }

        /// <summary>
        /// Same contract as Табл31. It is null when the F4PAT element is missing, and it is
        /// read-only through the interface.
        /// </summary>
        public Таблица43Тип Табл43
        {
            // _табл43 is returned unchanged, so the Таблица43Тип getters read live values from the
            // same Табл43 instance that the serializer filled.
            get { return _табл43; }
        }
        #endregion
    }

    /// <summary>
    /// Section one figures that the control relations read.
    /// </summary>
    public interface Раздел1Тип
    {
        /// <summary>
        /// The interface exposes only getters. Its consumers can read each listed figure but change
        /// none. The typed setters on Раздел1 are reachable only through the class.
        /// </summary>
        string Т1кодПоОКВЭД { get; }
        double? Т1стр1гр3 { get; }
        double? Т1стр2гр1НачРасП { get; }
        double? Т1стр2гр11мес { get; }
        double? Т1стр2гр12мес { get; }
        double? Т1стр2гр13мес { get; }
        double? Т1стр3гр1НачОтП { get; }
        double? Т1стр3гр11мес { get; }
        double? Т1стр3гр12мес { get; }
        double? Т1стр3гр13мес { get; }
        double? Т1стр4гр3 { get; }
        double? Т1стр5гр1НачОтП { get; }
        double? Т1стр5гр11мес { get; }
        double? Т1стр5гр12мес { get; }
        double? Т1стр5гр13мес { get; }
        double? Т1стр6гр1НачОтП { get; }
        double? Т1стр6гр11мес { get; }
        double? Т1стр6гр12мес { get; }
        double? Т1стр6гр13мес { get; }
        double? Т1стр7гр3 { get; }
        double? Т1стр9гр3 { get; }
        double? Т1стр11гр3 { get; }
        double? Т1стр12гр3 { get; }
        double? Т1стр14гр3 { get; }
        double? Т1стр15гр3НачОтП { get; }
        double? Т1стр15гр31мес { get; }
        double? Т1стр15гр32мес { get; }
        double? Т1стр15гр33мес { get; }
        double? Т1стр16гр3НачОтП { get; }
        double? Т1стр16гр31мес { get; }
        double? Т1стр16гр32мес { get; }
        double? Т1стр16гр33мес { get; }
        double? Т1стр17гр3 { get; }
        double? Т1стр19гр3 { get; }
        double? Т1стр20гр3 { get; }
        /// <summary>
        /// Table two appears here with gaps. Rows 7, 8 and 14 are missing, and rows 10 to 13 list
        /// column 5 but not column 4.
        /// </summary>
        double? Т2стр1гр1 { get; }
        double? Т2стр1гр3 { get; }
        double? Т2стр1гр4 { get; }
        double? Т2стр1гр5 { get; }
        double? Т2стр2гр1 { get; }
        double? Т2стр2гр3 { get; }
        double? Т2стр2гр4 { get; }
        double? Т2стр2гр5 { get; }
        double? Т2стр3гр1 { get; }
        double? Т2стр3гр3 { get; }
        double? Т2стр3гр4 { get; }
        double? Т2стр4гр1 { get; }
        double? Т2стр4гр3 { get; }
        double? Т2стр4гр4 { get; }
        double? Т2стр5гр1 { get; }
        double? Т2стр5гр3 { get; }
        double? Т2стр5гр4 { get; }
        double? Т2стр5гр5 { get; }
        double? Т2стр6гр1 { get; }
        double? Т2стр6гр3 { get; }
        double? Т2стр6гр4 { get; }
        double? Т2стр6гр5 { get; }
        double? Т2стр9гр1 { get; }
        double? Т2стр10гр1 { get; }
        double? Т2стр10гр5 { get; }
        double? Т2стр11гр1 { get; }
        double? Т2стр11гр5 { get; }
        double? Т2стр12гр5 { get; }
        double? Т2стр13гр5 { get; }
        /// <summary>
        /// Table three lists rows 1 to 3 grouped by column and rows 5 to 8 grouped by row, the same
        /// order as the typed properties in the class.
        /// </summary>
        double? Т3стр1гр3 { get; }
        double? Т3стр1гр4 { get; }
        double? Т3стр2гр3 { get; }
        double? Т3стр2гр4 { get; }
        double? Т3стр3гр3 { get; }
        double? Т3стр3гр4 { get; }
        double? Т3стр1гр5 { get; }
        double? Т3стр2гр5 { get; }
        double? Т3стр3гр5 { get; }
        double? Т3стр1гр6 { get; }
        double? Т3стр2гр6 { get; }
        double? Т3стр3гр6 { get; }
        double? Т3стр5гр3 { get; }
        double? Т3стр5гр4 { get; }
        double? Т3стр5гр5 { get; }
        double? Т3стр5гр6 { get; }
        double? Т3стр6гр3 { get; }
        double? Т3стр6гр4 { get; }
        double? Т3стр6гр5 { get; }
        double? Т3стр6гр6 { get; }
        double? Т3стр7гр3 { get; }
        double? Т3стр7гр4 { get; }
        double? Т3стр7гр5 { get; }
        double? Т3стр7гр6 { get; }
        double? Т3стр8гр3 { get; }
        double? Т3стр8гр4 { get; }
        double? Т3стр8гр5 { get; }
        double? Т3стр8гр6 { get; }
        /// <summary>
        /// Typed as the interface, so code that holds only Раздел1Тип reaches table 3.1 without
        /// depending on the Табл31 class.
        /// </summary>
        Таблица31Тип Табл31 { get; }
        double? Т4стр1гр3 { get; }
        double? Т4стр1гр4 { get; }
        double? Т4стр2гр3 { get; }
        double? Т4стр2гр4 { get; }
        double? Т4стр3гр3 { get; }
        double? Т4стр3гр4 { get; }
        /// <summary>
        /// This is the only DateTime? member of the section interface. Each other scalar is a
        /// double?, except the activity code, which is a string.
        /// </summary>
        DateTime? Т4стр5гр3 { get; }
        double? Т4стр5гр4 { get; }
        double? Т41стр1гр3 { get; }
        double? Т41стр2гр3 { get; }
        double? Т42стр1гр3 { get; }
        double? Т42стр1гр4 { get; }
        double? Т42стр2гр3 { get; }
        double? Т42стр2гр4 { get; }
        double? Т42стр3гр3 { get; }
        double? Т42стр3гр4 { get; }
        double? Т42стр4гр3 { get; }
        double? Т42стр4гр4 { get; }
        Таблица43Тип Табл43 { get; }
    }

    /// <summary>
    /// Table 3.1 (F4INOST).
    /// </summary>
    public interface Таблица31Тип
    {
        /// <summary>
        /// Table 3.1 exposes only row 1, column 5.
        /// </summary>
        double? Т31стр1гр5 { get; }
    }

    /// <summary>
    /// Element class for F4INOST. XmlSerializer fills it when that element appears inside the
    /// section, and it uses the same raw-string and typed-property pair as Раздел1.
    /// </summary>
    public class Табл31 : BaseXmlObject, Таблица31Тип
    {
        /// <summary>
        /// T31R1C5 names row 1, column 5 directly, unlike the section-level attribute names whose
        /// numbers drift from their rows.
        /// </summary>
        [XmlAttribute("T31R1C5")]
        public string _т31стр1гр5 { get; set; }

        public double? Т31стр1гр5
        {
            get { return GetDoubleFromString(_т31стр1гр5); }
            set { _т31стр1гр5 = ToString(value); }
        }
    }

    /// <summary>
    /// Table 4.3 (F4PAT): the period of columns 4 and 5 and the month sums of columns 7 to 9.
    /// The dates read like Т4стр5гр3 of section one.
    /// </summary>
    public interface Таблица43Тип
    {
        /// <summary>
        /// No member exists for column 6 of table 4.3.
        /// </summary>
        DateTime? Т43гр4 { get; }
        DateTime? Т43гр5 { get; }
        double? Т43гр7 { get; }
        double? Т43гр8 { get; }
        double? Т43гр9 { get; }
    }

    /// <summary>
    /// Element class for F4PAT. It maps five attributes with the same raw-string and typed-property
    /// pair as Раздел1.
    /// </summary>
    public class Табл43 : BaseXmlObject, Таблица43Тип
    {
        /// <summary>
        /// The attribute names here encode the column directly, T43C4 to T43C9, and no T43C6 is
        /// mapped.
        /// </summary>
        [XmlAttribute("T43C4")]
        public string _т43гр4 { get; set; }

        [XmlAttribute("T43C5")]
        public string _т43гр5 { get; set; }

        [XmlAttribute("T43C7")]
        public string _т43гр7 { get; set; }

        [XmlAttribute("T43C8")]
        public string _т43гр8 { get; set; }

        [XmlAttribute("T43C9")]
        public string _т43гр9 { get; set; }

        public DateTime? Т43гр4
        {
            // Both date columns use GetDateFromString and are written back through the shared
            // ToString helper.
            get { return GetDateFromString(_т43гр4); }
            set { _т43гр4 = ToString(value); }
        }

        public DateTime? Т43гр5
        {
            get { return GetDateFromString(_т43гр5); }
            set { _т43гр5 = ToString(value); }
        }

        public double? Т43гр7
        {
            // Columns 7 to 9 are parsed with GetDoubleFromString on every read, so a change made
            // through _т43гр7 shows up on the next read of Т43гр7.
            get { return GetDoubleFromString(_т43гр7); }
            set { _т43гр7 = ToString(value); }
        }

        public double? Т43гр8
        {
            get { return GetDoubleFromString(_т43гр8); }
            set { _т43гр8 = ToString(value); }
        }

        public double? Т43гр9
        {
            get { return GetDoubleFromString(_т43гр9); }
            set { _т43гр9 = ToString(value); }
        }
    }
}
