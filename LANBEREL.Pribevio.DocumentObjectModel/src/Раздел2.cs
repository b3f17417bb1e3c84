/*
 * Holds the figures of report section two as XML attributes and offers them again as typed values.
 * Each value is stored once, in a public string property tagged with XmlAttribute, which
 * XmlSerializer reads and writes. A matching property whose name starts with a capital Т parses
 * that string on every get and replaces it on every set, so the two views never drift apart.
 * Doubles are parsed by GetDoubleFromString, while ToString and FromString come from
 * BaseXmlObject. The Раздел2Тип interface hands a read-only subset of the typed values to its
 * readers.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel
{
	/// <summary>
	/// Раздел 2 отчета.
	/// </summary>
	public class Раздел2	:	BaseXmlObject, Раздел2Тип
	{
		/// <summary>
		/// The string in XmlAttribute is the name written to and read from the XML, and it follows
		/// a different table, row and column numbering from the property name: here row 1 column 8
		/// travels as T5R1C3. Renaming the property leaves the file format unchanged. Editing the
		/// attribute string changes which attribute is read, so data saved under the old name would
		/// no longer reach this property. XmlSerializer needs these properties to stay public, with
		/// both get and set.
		/// </summary>
		[XmlAttribute("T5R1C3")]
		public string _t5стр1гр8
		{
			get;
			set;
		}

		[XmlAttribute("T5R1C5")]
		public string _t5стр1гр11
		{
			get;
			set;
		}

		[XmlAttribute("T5R1C7")]
		public string _t5стр1гр14
		{
			get;
			set;
		}

		[XmlAttribute("T5R1C9")]
		public string _t5стр1гр17
		{
			get;
			set;
		}

		[XmlAttribute("T5R1C11")]
		public string _t5стр1гр20
		{
			get;
			set;
		}

		/// <summary>
		/// Row 2 carries columns 8, 11, 17 and 20 only, with no column 14 attribute. The typed
		/// properties and Раздел2Тип list the same four columns.
		/// </summary>
		[XmlAttribute("T5R2C3")]
		public string _t5стр2гр8
		{
			get;
			set;
		}

		[XmlAttribute("T5R2C5")]
		public string _t5стр2гр11
		{
			get;
			set;
		}

		[XmlAttribute("T5R2C9")]
		public string _t5стр2гр17
		{
			get;
			set;
		}

		[XmlAttribute("T5R2C11")]
		public string _t5стр2гр20
		{
			get;
			set;
		}

		/// <summary>
		/// Attribute names within a row are not in property order: column 6 travels as C4 and
		/// column 8 as C3. Check each pairing on its own when adding a column.
		/// </summary>
		[XmlAttribute("T5R3C4")]
		public string _t5стр3гр6
		{
			get;
			set;
		}

		[XmlAttribute("T5R3C3")]
		public string _t5стр3гр8
		{
			get;
			set;
		}

		[XmlAttribute("T5R3C6")]
		public string _t5стр3гр9
		{
			get;
			set;
		}

		[XmlAttribute("T5R3C10")]
		public string _t5стр3гр15
		{
			get;
			set;
		}

		/// <summary>
		/// Property row 4 reads attribute row 31, and property row 5 (from _t5стр5гр6 on) reads row
		/// 32. Attribute row numbers therefore cannot be derived from the property names.
		/// </summary>
		[XmlAttribute("T5R31C4")]
		public string _t5стр4гр6
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C14")]
		public string _t5стр4гр7
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C3")]
		public string _t5стр4гр8
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C6")]
		public string _t5стр4гр9
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C16")]
		public string _t5стр4гр10
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C5")]
		public string _t5стр4гр11
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C10")]
		public string _t5стр4гр15
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C20")]
		public string _t5стр4гр16
		{
			get;
			set;
		}

		[XmlAttribute("T5R31C9")]
		public string _t5стр4гр17
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C4")]
		public string _t5стр5гр6
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C14")]
		public string _t5стр5гр7
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C3")]
		public string _t5стр5гр8
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C6")]
		public string _t5стр5гр9
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C16")]
		public string _t5стр5гр10
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C5")]
		public string _t5стр5гр11
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C10")]
		public string _t5стр5гр15
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C20")]
		public string _t5стр5гр16
		{
			get;
			set;
		}

		[XmlAttribute("T5R32C9")]
		public string _t5стр5гр17
		{
			get;
			set;
		}

		/// <summary>
		/// Rows 6 and 7 each hold a single column, stored as T5R5C2 and T5R6C2.
		/// </summary>
		[XmlAttribute("T5R5C2")]
		public string _t5стр6гр5
		{
			get;
			set;
		}

		[XmlAttribute("T5R6C2")]
		public string _t5стр7гр5
		{
			get;
			set;
		}

		/// <summary>
		/// From here the backing names start with Cyrillic т instead of the Latin t used for table
		/// 5, which matters when searching for them or typing them. Table 6 values travel under
		/// attributes named T1R…, NC…, C…, I… and RATE_…, and this code value is kept as plain
		/// text.
		/// </summary>
		[XmlAttribute("OKVED")]
		public string _т6кодПоОКВЭД
		{
			get;
			set;
		}

		/// <summary>
		/// Read and written as raw text with no parsing. It is not part of Раздел2Тип, so it is
		/// reached only through the class.
		/// </summary>
		[XmlAttribute("IS_INV")]
		public string _т6Признак60
		{
			get;
			set;
		}

		/// <summary>
		/// Holds a count that the typed property Т6числРабИнвалид converts with FromString and
		/// ToString&lt;int?&gt;, not with GetDoubleFromString.
		/// </summary>
		[XmlAttribute("T1R4C2")]
		public string _т6числРабИнвалид
		{
			get;
			set;
		}

		[XmlAttribute("T1R6C2")]
		public string _т6числРабОпасПрФакт
		{
			get;
			set;
		}

		/// <summary>
		/// Row 2 of table 6 uses the short names NC, NC1, NC2 and NC3 for columns 3 to 6. Rows 3
		/// and 4 follow the same pattern with C and I, except that their column 3 uses T1R3C2 and
		/// T1R5C2.
		/// </summary>
		[XmlAttribute("NC")]
		public string _т6стр2гр3
		{
			get;
			set;
		}

		[XmlAttribute("NC1")]
		public string _т6стр2гр4
		{
			get;
			set;
		}

		[XmlAttribute("NC2")]
		public string _т6стр2гр5
		{
			get;
			set;
		}

		[XmlAttribute("NC3")]
		public string _т6стр2гр6
		{
			get;
			set;
		}

		[XmlAttribute("T1R3C2")]
		public string _т6стр3гр3
		{
			get;
			set;
		}

		[XmlAttribute("C1")]
		public string _т6стр3гр4
		{
			get;
			set;
		}

		[XmlAttribute("C2")]
		public string _т6стр3гр5
		{
			get;
			set;
		}

		[XmlAttribute("C3")]
		public string _т6стр3гр6
		{
			get;
			set;
		}

		[XmlAttribute("T1R5C2")]
		public string _т6стр4гр3
		{
			get;
			set;
		}

		[XmlAttribute("I1")]
		public string _т6стр4гр4
		{
			get;
			set;
		}

		[XmlAttribute("I2")]
		public string _т6стр4гр5
		{
			get;
			set;
		}

		[XmlAttribute("I3")]
		public string _т6стр4гр6
		{
			get;
			set;
		}

		/// <summary>
		/// Rows 5 to 7 of table 6 travel as RATE_MIS, RATE_DEC and RATE_INC. Only Т6стр5 is exposed
		/// through Раздел2Тип.
		/// </summary>
		[XmlAttribute("RATE_MIS")]
		public string _т6стр5
		{
			get;
			set;
		}

		[XmlAttribute("RATE_DEC")]
		public string _т6стр6
		{
			get;
			set;
		}

		[XmlAttribute("RATE_INC")]
		public string _т6стр7
		{
			get;
			set;
		}

		/// <summary>
		/// Every table 7 attribute uses column 1, and the row number alone tells them apart. Row 2
		/// spans T7R3 to T7R7, row 15 spans T7R21 to T7R25 and row 16 spans T7R27 to T7R31, each
		/// with a start value and three months. Row 2 spells its start property НачОтПер, while
		/// rows 15 and 16 spell it НачОтчПер.
		/// </summary>
		[XmlAttribute("T7R3C1")]
		public string _т7стр2гр3НачОтПер
		{
			get;
			set;
		}

		[XmlAttribute("T7R5C1")]
		public string _т7стр2Мес1
		{
			get;
			set;
		}

		[XmlAttribute("T7R6C1")]
		public string _т7стр2Мес2
		{
			get;
			set;
		}

		[XmlAttribute("T7R7C1")]
		public string _т7стр2Мес3
		{
			get;
			set;
		}

		[XmlAttribute("T7R39C1")]
		public string _т7стр11гр3
		{
			get;
			set;
		}

		[XmlAttribute("T7R40C1")]
		public string _т7стр14гр3
		{
			get;
			set;
		}

		[XmlAttribute("T7R21C1")]
		public string _т7стр15НачОтчПер
		{
			get;
			set;
		}

		[XmlAttribute("T7R23C1")]
		public string _т7стр15Мес1
		{
			get;
			set;
		}

		[XmlAttribute("T7R24C1")]
		public string _т7стр15Мес2
		{
			get;
			set;
		}

		[XmlAttribute("T7R25C1")]
		public string _т7стр15Мес3
		{
			get;
			set;
		}

		[XmlAttribute("T7R27C1")]
		public string _т7стр16НачОтчПер
		{
			get;
			set;
		}

		[XmlAttribute("T7R29C1")]
		public string _т7стр16Мес1
		{
			get;
			set;
		}

		[XmlAttribute("T7R30C1")]
		public string _т7стр16Мес2
		{
			get;
			set;
		}

		[XmlAttribute("T7R31C1")]
		public string _т7стр16Мес3
		{
			get;
			set;
		}

		[XmlAttribute("T7R34C1")]
		public string _т7стр19гр3
		{
			get;
			set;
		}

		[XmlAttribute("T7R35C1")]
		public string _т7стр20гр3
		{
			get;
			set;
		}

		/// <summary>
		/// Table 8 properties are stored under T6 attribute names: column 3 goes to C1 and column 4
		/// to C2. Rows map irregularly; for example, row 2 goes to R13 and row 5 to R14.
		/// </summary>
		[XmlAttribute("T6R3C1")]
		public string _т8стр1гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R3C2")]
		public string _т8стр1гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R13C1")]
		public string _т8стр2гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R13C2")]
		public string _т8стр2гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R4C1")]
		public string _т8стр3гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R4C2")]
		public string _т8стр3гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R8C1")]
		public string _т8стр4гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R8C2")]
		public string _т8стр4гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R14C1")]
		public string _т8стр5гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R14C2")]
		public string _т8стр5гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R9C1")]
		public string _т8стр6гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R9C2")]
		public string _т8стр6гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R5C1")]
		public string _т8стр7гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R5C2")]
		public string _т8стр7гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R6C1")]
		public string _т8стр8гр3
		{
			get;
			set;
		}

		[XmlAttribute("T6R6C2")]
		public string _т8стр8гр4
		{
			get;
			set;
		}

		/// <summary>
		/// Rows 9 and 11 carry column 4 only (C2), and no row 10 appears.
		/// </summary>
		[XmlAttribute("T6R10C2")]
		public string _т8стр9гр4
		{
			get;
			set;
		}

		[XmlAttribute("T6R11C2")]
		public string _т8стр11гр4
		{
			get;
			set;
		}

		/// <summary>
		/// Table 9 uses M1, M2, M3 and M5, each for column 3 of the row with the same number.
		/// </summary>
		[XmlAttribute("M1")]
		public string _т9стр1гр3
		{
			get;
			set;
		}

		[XmlAttribute("M2")]
		public string _т9стр2гр3
		{
			get;
			set;
		}

		[XmlAttribute("M3")]
		public string _т9стр3гр3
		{
			get;
			set;
		}

		[XmlAttribute("M5")]
		public string _т9стр5гр3
		{
			get;
			set;
		}

		/// <summary>
		/// Row 1 of table 10, columns 3 to 6, travels as ATT_C1, ATT_C2, ATT_CL3 and ATT_CL4. Row
		/// 2, columns 7 and 8, travels as MED_C1 and MED_C2. Note the CL in the last two row 1
		/// names.
		/// </summary>
		[XmlAttribute("ATT_C1")]
		public string _т10стр1гр3
		{
			get;
			set;
		}

		[XmlAttribute("ATT_C2")]
		public string _т10стр1гр4
		{
			get;
			set;
		}

		[XmlAttribute("ATT_CL3")]
		public string _т10стр1гр5
		{
			get;
			set;
		}

		[XmlAttribute("ATT_CL4")]
		public string _т10стр1гр6
		{
			get;
			set;
		}

		[XmlAttribute("MED_C1")]
		public string _т10стр2гр7
		{
			get;
			set;
		}

		[XmlAttribute("MED_C2")]
		public string _т10стр2гр8
		{
			get;
			set;
		}


		/// <summary>
		/// Each typed double property has no storage of its own. The getter parses the backing
		/// string on every call and the setter replaces that string. So a value set here is what
		/// the serializer writes, and a value read from XML shows up here with no copy step.
		/// Setting null passes null to ToString&lt;double?&gt; and stores whatever it returns.
		/// </summary>
		public double? Т5стр1гр8
		{
			get
			{
				return GetDoubleFromString(_t5стр1гр8);
			}

			set
			{
				// Reading back succeeds only if this text parses under the invariant-culture rules
				// in GetDoubleFromString. Otherwise the getter yields null even though the
				// attribute holds text.
				_t5стр1гр8 = ToString<double?>(value);
			}
		}


		public double? Т5стр1гр11
		{
			get
			{
				return GetDoubleFromString(_t5стр1гр11);
			}

			set
			{
				_t5стр1гр11 = ToString<double?>(value);
			}
		}


		public double? Т5стр1гр14
		{
			get
			{
				return GetDoubleFromString(_t5стр1гр14);
			}

			set
			{
				_t5стр1гр14 = ToString<double?>(value);
			}
		}


		public double? Т5стр1гр17
		{
			get
			{
				return GetDoubleFromString(_t5стр1гр17);
			}

			set
			{
				_t5стр1гр17 = ToString<double?>(value);
			}
		}


		public double? Т5стр1гр20
		{
			get
			{
				return GetDoubleFromString(_t5стр1гр20);
			}

			set
			{
				_t5стр1гр20 = ToString<double?>(value);
			}
		}


		public double? Т5стр2гр8
		{
			get
			{
				return GetDoubleFromString(_t5стр2гр8);
			}

			set
			{
				_t5стр2гр8 = ToString<double?>(value);
			}
		}


		public double? Т5стр2гр11
		{
			get
			{
				return GetDoubleFromString(_t5стр2гр11);
			}

			set
			{
				_t5стр2гр11 = ToString<double?>(value);
			}
		}


		public double? Т5стр2гр17
		{
			get
			{
				return GetDoubleFromString(_t5стр2гр17);
			}

			set
			{
				_t5стр2гр17 = ToString<double?>(value);
			}
		}


		public double? Т5стр2гр20
		{
			get
			{
				return GetDoubleFromString(_t5стр2гр20);
			}

			set
			{
				_t5стр2гр20 = ToString<double?>(value);
			}
		}


		public double? Т5стр3гр6
		{
			get
			{
				return GetDoubleFromString(_t5стр3гр6);
			}

			set
			{
				_t5стр3гр6 = ToString<double?>(value);
			}
		}


		public double? Т5стр3гр8
		{
			get
			{
				return GetDoubleFromString(_t5стр3гр8);
			}

			set
			{
				_t5стр3гр8 = ToString<double?>(value);
			}
		}


		public double? Т5стр3гр9
		{
			get
			{
				return GetDoubleFromString(_t5стр3гр9);
			}

			set
			{
				_t5стр3гр9 = ToString<double?>(value);
			}
		}


		public double? Т5стр3гр15
		{
			get
			{
				return GetDoubleFromString(_t5стр3гр15);
			}

			set
			{
				_t5стр3гр15 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Reads _t5стр4гр6, which travels as attribute T5R31C4, not under a row 4 name.
		/// </summary>
		public double? Т5стр4гр6
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр6);
			}

			set
			{
				_t5стр4гр6 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр7
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр7);
			}

			set
			{
				_t5стр4гр7 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр8
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр8);
			}

			set
			{
				_t5стр4гр8 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр9
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр9);
			}

			set
			{
				_t5стр4гр9 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр10
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр10);
			}

			set
			{
				_t5стр4гр10 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр11
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр11);
			}

			set
			{
				_t5стр4гр11 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр15
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр15);
			}

			set
			{
				_t5стр4гр15 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр16
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр16);
			}

			set
			{
				_t5стр4гр16 = ToString<double?>(value);
			}
		}


		public double? Т5стр4гр17
		{
			get
			{
				return GetDoubleFromString(_t5стр4гр17);
			}

			set
			{
				_t5стр4гр17 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр6
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр6);
			}

			set
			{
				_t5стр5гр6 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр7
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр7);
			}

			set
			{
				_t5стр5гр7 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр8
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр8);
			}

			set
			{
				_t5стр5гр8 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр9
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр9);
			}

			set
			{
				_t5стр5гр9 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр10
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр10);
			}

			set
			{
				_t5стр5гр10 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр11
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр11);
			}

			set
			{
				_t5стр5гр11 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр15
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр15);
			}

			set
			{
				_t5стр5гр15 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр16
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр16);
			}

			set
			{
				_t5стр5гр16 = ToString<double?>(value);
			}
		}


		public double? Т5стр5гр17
		{
			get
			{
				return GetDoubleFromString(_t5стр5гр17);
			}

			set
			{
				_t5стр5гр17 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Reads _t5стр6гр5, stored as attribute T5R5C2.
		/// </summary>
		public double? Т5стр6гр5
		{
			get
			{
				return GetDoubleFromString(_t5стр6гр5);
			}

			set
			{
				_t5стр6гр5 = ToString<double?>(value);
			}
		}


		public double? Т5стр7гр5
		{
			get
			{
				return GetDoubleFromString(_t5стр7гр5);
			}

			set
			{
				_t5стр7гр5 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Passes the code through unchanged: an empty attribute stays an empty string and an
		/// absent one stays null. Unlike the numeric properties, nothing is parsed or reformatted.
		/// </summary>
		public string Т6кодПоОКВЭД
		{
			get
			{
				return _т6кодПоОКВЭД;
			}

			set
			{
				_т6кодПоОКВЭД = value;
			}
		}


		public string Т6Признак60
		{
			get
			{
				return _т6Признак60;
			}

			set
			{
				_т6Признак60 = value;
			}
		}


		/// <summary>
		/// Counts use int? and convert with the inherited FromString and ToString&lt;int?&gt; pair
		/// instead of GetDoubleFromString, so their handling of bad text is decided there.
		/// </summary>
		public int? Т6числРабИнвалид
		{
			get
			{
				return FromString(_т6числРабИнвалид);
			}

			set
			{
				_т6числРабИнвалид = ToString<int?>(value);
			}
		}


		public int? Т6числРабОпасПрФакт
		{
			get
			{
				return FromString(_т6числРабОпасПрФакт);
			}

			set
			{
				_т6числРабОпасПрФакт = ToString<int?>(value);
			}
		}


		/// <summary>
		/// Reads attribute NC; the next three properties read NC1, NC2 and NC3.
		/// </summary>
		public double? Т6стр2гр3
		{
			get
			{
				return GetDoubleFromString(_т6стр2гр3);
			}

			set
			{
				_т6стр2гр3 = ToString<double?>(value);
			}
		}


		public double? Т6стр2гр4
		{
			get
			{
				return GetDoubleFromString(_т6стр2гр4);
			}

			set
			{
				_т6стр2гр4 = ToString<double?>(value);
			}
		}


		public double? Т6стр2гр5
		{
			get
			{
				return GetDoubleFromString(_т6стр2гр5);
			}

			set
			{
				_т6стр2гр5 = ToString<double?>(value);
			}
		}


		public double? Т6стр2гр6
		{
			get
			{
				return GetDoubleFromString(_т6стр2гр6);
			}

			set
			{
				_т6стр2гр6 = ToString<double?>(value);
			}
		}


		public double? Т6стр3гр3
		{
			get
			{
				return GetDoubleFromString(_т6стр3гр3);
			}

			set
			{
				_т6стр3гр3 = ToString<double?>(value);
			}
		}


		public double? Т6стр3гр4
		{
			get
			{
				return GetDoubleFromString(_т6стр3гр4);
			}

			set
			{
				_т6стр3гр4 = ToString<double?>(value);
			}
		}


		public double? Т6стр3гр5
		{
			get
			{
				return GetDoubleFromString(_т6стр3гр5);
			}

			set
			{
				_т6стр3гр5 = ToString<double?>(value);
			}
		}


		public double? Т6стр3гр6
		{
			get
			{
				return GetDoubleFromString(_т6стр3гр6);
			}

			set
			{
				_т6стр3гр6 = ToString<double?>(value);
			}
		}


		public double? Т6стр4гр3
		{
			get
			{
				return GetDoubleFromString(_т6стр4гр3);
			}

			set
			{
				_т6стр4гр3 = ToString<double?>(value);
			}
		}


		public double? Т6стр4гр4
		{
			get
			{
				return GetDoubleFromString(_т6стр4гр4);
			}

			set
			{
				_т6стр4гр4 = ToString<double?>(value);
			}
		}


		public double? Т6стр4гр5
		{
			get
			{
				return GetDoubleFromString(_т6стр4гр5);
			}

			set
			{
				_т6стр4гр5 = ToString<double?>(value);
			}
		}


		public double? Т6стр4гр6
		{
			get
			{
				return GetDoubleFromString(_т6стр4гр6);
			}

			set
			{
				_т6стр4гр6 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Parsed like the other doubles. A rate written with an exponent, such as 1e-2, therefore
		/// reads as null, because NumberStyles.Number does not allow exponents.
		/// </summary>
		public double? Т6стр5
		{
			get
			{
				return GetDoubleFromString(_т6стр5);
			}

			set
			{
				_т6стр5 = ToString<double?>(value);
			}
		}


		public double? Т6стр6
		{
			get
			{
				return GetDoubleFromString(_т6стр6);
			}

			set
			{
				_т6стр6 = ToString<double?>(value);
			}
		}


		public double? Т6стр7
		{
			get
			{
				return GetDoubleFromString(_т6стр7);
			}

			set
			{
				_т6стр7 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Reads T7R3C1. The month properties that follow can be set here but are not in
		/// Раздел2Тип, which lists only the start value of row 2.
		/// </summary>
		public double? Т7стр2гр3НачОтПер
		{
			get
			{
				return GetDoubleFromString(_т7стр2гр3НачОтПер);
			}

			set
			{
				_т7стр2гр3НачОтПер = ToString<double?>(value);
			}
		}


		public double? Т7стр2Мес1
		{
			get
			{
				return GetDoubleFromString(_т7стр2Мес1);
			}

			set
			{
				_т7стр2Мес1 = ToString<double?>(value);
			}
		}


		public double? Т7стр2Мес2
		{
			get
			{
				return GetDoubleFromString(_т7стр2Мес2);
			}

			set
			{
				_т7стр2Мес2 = ToString<double?>(value);
			}
		}


		public double? Т7стр2Мес3
		{
			get
			{
				return GetDoubleFromString(_т7стр2Мес3);
			}

			set
			{
				_т7стр2Мес3 = ToString<double?>(value);
			}
		}


		public double? Т7стр11гр3
		{
			get
			{
				return GetDoubleFromString(_т7стр11гр3);
			}

			set
			{
				_т7стр11гр3 = ToString<double?>(value);
			}
		}


		public double? Т7стр14гр3
		{
			get
			{
				return GetDoubleFromString(_т7стр14гр3);
			}

			set
			{
				_т7стр14гр3 = ToString<double?>(value);
			}
		}


		public double? Т7стр15НачОтчПер
		{
			get
			{
				return GetDoubleFromString(_т7стр15НачОтчПер);
			}

			set
			{
				_т7стр15НачОтчПер = ToString<double?>(value);
			}
		}


		public double? Т7стр15Мес1
		{
			get
			{
				return GetDoubleFromString(_т7стр15Мес1);
			}

			set
			{
				_т7стр15Мес1 = ToString<double?>(value);
			}
		}


		public double? Т7стр15Мес2
		{
			get
			{
				return GetDoubleFromString(_т7стр15Мес2);
			}

			set
			{
				_т7стр15Мес2 = ToString<double?>(value);
			}
		}


		public double? Т7стр15Мес3
		{
			get
			{
				return GetDoubleFromString(_т7стр15Мес3);
			}

			set
			{
				_т7стр15Мес3 = ToString<double?>(value);
			}
		}


		public double? Т7стр16НачОтчПер
		{
			get
			{
				return GetDoubleFromString(_т7стр16НачОтчПер);
			}

			set
			{
				_т7стр16НачОтчПер = ToString<double?>(value);
			}
		}


		public double? Т7стр16Мес1
		{
			get
			{
				return GetDoubleFromString(_т7стр16Мес1);
			}

			set
			{
				_т7стр16Мес1 = ToString<double?>(value);
			}
		}


		public double? Т7стр16Мес2
		{
			get
			{
				return GetDoubleFromString(_т7стр16Мес2);
			}

			set
			{
				_т7стр16Мес2 = ToString<double?>(value);
			}
		}


		public double? Т7стр16Мес3
		{
			get
			{
				return GetDoubleFromString(_т7стр16Мес3);
			}

			set
			{
				_т7стр16Мес3 = ToString<double?>(value);
			}
		}


		public double? Т7стр19гр3
		{
			get
			{
				return GetDoubleFromString(_т7стр19гр3);
			}

			set
			{
				_т7стр19гр3 = ToString<double?>(value);
			}
		}


		public double? Т7стр20гр3
		{
			get
			{
				return GetDoubleFromString(_т7стр20гр3);
			}

			set
			{
				_т7стр20гр3 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Column 3 of table 8 (attributes ending in C1) is exposed only on the class. Раздел2Тип
		/// lists column 4 of rows 1, 4, 7 and 9.
		/// </summary>
		public double? Т8стр1гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр1гр3);
			}

			set
			{
				_т8стр1гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр1гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр1гр4);
			}

			set
			{
				_т8стр1гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр2гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр2гр3);
			}

			set
			{
				_т8стр2гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр2гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр2гр4);
			}

			set
			{
				_т8стр2гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр3гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр3гр3);
			}

			set
			{
				_т8стр3гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр3гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр3гр4);
			}

			set
			{
				_т8стр3гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр4гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр4гр3);
			}

			set
			{
				_т8стр4гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр4гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр4гр4);
			}

			set
			{
				_т8стр4гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр5гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр5гр3);
			}

			set
			{
				_т8стр5гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр5гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр5гр4);
			}

			set
			{
				_т8стр5гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр6гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр6гр3);
			}

			set
			{
				_т8стр6гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр6гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр6гр4);
			}

			set
			{
				_т8стр6гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр7гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр7гр3);
			}

			set
			{
				_т8стр7гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр7гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр7гр4);
			}

			set
			{
				_т8стр7гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр8гр3
		{
			get
			{
				return GetDoubleFromString(_т8стр8гр3);
			}

			set
			{
				_т8стр8гр3 = ToString<double?>(value);
			}
		}


		public double? Т8стр8гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр8гр4);
			}

			set
			{
				_т8стр8гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр9гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр9гр4);
			}

			set
			{
				_т8стр9гр4 = ToString<double?>(value);
			}
		}


		public double? Т8стр11гр4
		{
			get
			{
				return GetDoubleFromString(_т8стр11гр4);
			}

			set
			{
				_т8стр11гр4 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Table 9 values read M1, M2, M3 and M5, and all four are in Раздел2Тип.
		/// </summary>
		public double? Т9стр1гр3
		{
			get
			{
				return GetDoubleFromString(_т9стр1гр3);
			}

			set
			{
				_т9стр1гр3 = ToString<double?>(value);
			}
		}


		public double? Т9стр2гр3
		{
			get
			{
				return GetDoubleFromString(_т9стр2гр3);
			}

			set
			{
				_т9стр2гр3 = ToString<double?>(value);
			}
		}


		public double? Т9стр3гр3
		{
			get
			{
				return GetDoubleFromString(_т9стр3гр3);
			}

			set
			{
				_т9стр3гр3 = ToString<double?>(value);
			}
		}


		public double? Т9стр5гр3
		{
			get
			{
				return GetDoubleFromString(_т9стр5гр3);
			}

			set
			{
				_т9стр5гр3 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Reads ATT_C1. All six table 10 properties appear in Раздел2Тип.
		/// </summary>
		public double? Т10стр1гр3
		{
			get
			{
				return GetDoubleFromString(_т10стр1гр3);
			}

			set
			{
				_т10стр1гр3 = ToString<double?>(value);
			}
		}


		public double? Т10стр1гр4
		{
			get
			{
				return GetDoubleFromString(_т10стр1гр4);
			}

			set
			{
				_т10стр1гр4 = ToString<double?>(value);
			}
		}


		public double? Т10стр1гр5
		{
			get
			{
				return GetDoubleFromString(_т10стр1гр5);
			}

			set
			{
				_т10стр1гр5 = ToString<double?>(value);
			}
		}


		public double? Т10стр1гр6
		{
			get
			{
				return GetDoubleFromString(_т10стр1гр6);
			}

			set
			{
				_т10стр1гр6 = ToString<double?>(value);
			}
		}


		public double? Т10стр2гр7
		{
			get
			{
				return GetDoubleFromString(_т10стр2гр7);
			}

			set
			{
				_т10стр2гр7 = ToString<double?>(value);
			}
		}


		public double? Т10стр2гр8
		{
			get
			{
				return GetDoubleFromString(_т10стр2гр8);
			}

			set
			{
				_т10стр2гр8 = ToString<double?>(value);
			}
		}


		/// <summary>
		/// Turns a backing attribute string into a double, or null, for every double property. Null
		/// input and text that does not parse both give null, so a caller cannot tell an absent
		/// attribute from a malformed one. The method is private, and the int properties use the
		/// inherited FromString instead.
		/// </summary>
		private double? GetDoubleFromString(string value)
		{
			// An attribute absent from the XML leaves the backing property null, and this returns
			// null before any parsing is tried.
			if (value == null)
				return null;
			double result;
			// NumberStyles.Number with the invariant culture accepts surrounding spaces, a leading
			// or trailing sign, a dot as the decimal point and commas as group separators. It
			// accepts no exponent and no currency sign. Examples: " 12.5 " gives 12.5, "-3" gives
			// -3 and "1,234.5" gives 1234.5. "1234,5" gives 12345, because the comma is read as a
			// group separator, while "" and "1e3" give null.
			if (Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result))
				return result;
			else
				return null;
		}
	}

	/// <summary>
	/// Section two figures that the control relations read.
	/// </summary>
	public interface Раздел2Тип
	{
		/// <summary>
		/// Members are get-only, so code that holds only this interface can read the figures but
		/// not change them. The class adds the setters and the properties not listed here.
		/// </summary>
		double? Т5стр1гр8 { get; }
		double? Т5стр1гр11 { get; }
		double? Т5стр1гр14 { get; }
		double? Т5стр1гр17 { get; }
		double? Т5стр1гр20 { get; }
		double? Т5стр2гр8 { get; }
		double? Т5стр2гр11 { get; }
		double? Т5стр2гр17 { get; }
		double? Т5стр2гр20 { get; }
		double? Т5стр3гр6 { get; }
		double? Т5стр3гр9 { get; }
		double? Т5стр3гр15 { get; }
		double? Т5стр4гр6 { get; }
		double? Т5стр4гр8 { get; }
		double? Т5стр4гр9 { get; }
		double? Т5стр4гр11 { get; }
		double? Т5стр4гр15 { get; }
		double? Т5стр4гр17 { get; }
		double? Т5стр5гр6 { get; }
		double? Т5стр5гр8 { get; }
		double? Т5стр5гр9 { get; }
		double? Т5стр5гр11 { get; }
		double? Т5стр5гр15 { get; }
		double? Т5стр5гр16 { get; }
		double? Т5стр5гр17 { get; }
		double? Т5стр6гр5 { get; }
		double? Т5стр7гр5 { get; }
		/// <summary>
		/// The code is passed as text and the two counts as int?. Every other member is a nullable
		/// double that is null when its attribute is absent or does not parse.
		/// </summary>
		string Т6кодПоОКВЭД { get; }
		int? Т6числРабИнвалид { get; }
		int? Т6числРабОпасПрФакт { get; }
		double? Т6стр2гр3 { get; }
		double? Т6стр2гр4 { get; }
		double? Т6стр2гр5 { get; }
		double? Т6стр2гр6 { get; }
		double? Т6стр3гр3 { get; }
		double? Т6стр3гр4 { get; }
		double? Т6стр3гр5 { get; }
		double? Т6стр3гр6 { get; }
		double? Т6стр4гр3 { get; }
		double? Т6стр4гр4 { get; }
		double? Т6стр4гр5 { get; }
		double? Т6стр4гр6 { get; }
		double? Т6стр5 { get; }
		double? Т7стр2гр3НачОтПер { get; }
		double? Т7стр11гр3 { get; }
		double? Т7стр14гр3 { get; }
		double? Т7стр15НачОтчПер { get; }
		double? Т7стр15Мес1 { get; }
		double? Т7стр15Мес2 { get; }
		double? Т7стр15Мес3 { get; }
		double? Т7стр16НачОтчПер { get; }
		double? Т7стр16Мес1 { get; }
		double? Т7стр16Мес2 { get; }
		double? Т7стр16Мес3 { get; }
		double? Т7стр19гр3 { get; }
		double? Т7стр20гр3 { get; }
		double? Т8стр1гр4 { get; }
		double? Т8стр4гр4 { get; }
		double? Т8стр7гр4 { get; }
		double? Т8стр9гр4 { get; }
		double? Т9стр1гр3 { get; }
		double? Т9стр2гр3 { get; }
		double? Т9стр3гр3 { get; }
		double? Т9стр5гр3 { get; }
		double? Т10стр1гр3 { get; }
		double? Т10стр1гр4 { get; }
		double? Т10стр1гр5 { get; }
		double? Т10стр1гр6 { get; }
		double? Т10стр2гр7 { get; }
		double? Т10стр2гр8 { get; }
	}
}
