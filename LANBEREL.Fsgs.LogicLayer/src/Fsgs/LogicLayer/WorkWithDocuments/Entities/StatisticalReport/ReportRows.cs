/*
 * Presents the Rows array of one ReportSectionXML as rows looked up by a numeric code plus up to
 * three optional specifics, S1 to S3. All lookups go through GetRowsBy, where a null specific
 * matches any value and a given one is compared by CompareSpecifics. Rows are exposed as fresh
 * ReportRow wrappers over the stored objects. Added or removed rows are written back to the
 * section's Rows through the array extensions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using System.ComponentModel;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport {
	public class ReportRows : IReportRows, INotifyPropertyChanged {
		ReportSectionXML _sectionXML;

		public ReportRows(ReportSectionXML sectionXML) {
		  _sectionXML = sectionXML;
		}

		/// <summary>
		/// A section whose Rows is null reads as an empty array, so lookups and enumeration need no
		/// null checks.
		/// </summary>
		protected ReportRowXML[] XmlReportRows {
		    get { return _sectionXML.Rows ?? new ReportRowXML[0]; }
		    set { _sectionXML.Rows = value; }
		}

	    public IReportRow this[ulong code, string s1 = null, string s2 = null, string s3 = null] {
			get {
				// When several rows match, the first in array order is returned; with no match the
				// result is null.
				var reportRowXML = GetRowsBy(code, s1, s2, s3).FirstOrDefault();

                if (reportRowXML.IsNull()) return null;

				return new ReportRow(reportRowXML);
			}
			set {
				var reportRowXML = GetRowsBy(code, s1, s2, s3).FirstOrDefault();
                // A missing row is created with only the code and appended. Its specifics then
                // come from the assigned row, not from the indexer's s1 to s3 arguments.
                if (reportRowXML.IsNull()) {
					reportRowXML = new ReportRowXML { Code = code };
					XmlReportRows = XmlReportRows.Add(reportRowXML);
				}

				reportRowXML.S1 = value.S1;
				reportRowXML.S2 = value.S2;
				reportRowXML.S3 = value.S3;
				// The cells are copied as new objects carrying code and value, so later edits to
				// the assigned row do not reach this one.
				reportRowXML.Cells = value.Cells.Select(c => new ReportColXML {Code = c.Code, Value = c.Value}).Cast<ReportColXML>().ToArray();
				OnPropertyChanged("ReportRows");
			}
		}

		public IEnumerator<IReportRow> GetEnumerator() {
			return XmlReportRows.Select((r) => new ReportRow(r)).Cast<IReportRow>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
		  return GetEnumerator();
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

        //Большое кол-во аргументов задумано для удобства клиентского кода.
        // ReSharper disable MethodOverloadWithOptionalParameter
        public void AddRow(ulong code, IReportCells cells = null, string s1 = null, string s2 = null, string s3 = null) {
			// Rows added here are not checked for duplicates, so two rows with the same code and
			// specifics can coexist, and lookups then see only the first.
			ReportRowXML newreportRowXML;
            if (cells != null) {
		        newreportRowXML = new ReportRowXML {
		            Code = code,
		            Cells =
		                cells.Select(c => new ReportColXML {Code = c.Code}).Cast<ReportColXML>().ToArray(),
		            S1 = s1,
		            S2 = s2,
		            S3 = s3
		        };
		    } else {
		        ReportColXML[] cellsXML = new ReportColXML[0];
                newreportRowXML = new ReportRowXML {
                    Code = code,
                    Cells = cellsXML,
                    S1 = s1,
                    S2 = s2,
                    S3 = s3
                };
            } if (_sectionXML.Rows == null) {
                // A section with no Rows yet gets an empty array here before the new row is
                // appended.
                _sectionXML.Rows = new ReportRowXML[0];
            }
            _sectionXML.Rows = _sectionXML.Rows.Add(newreportRowXML);
		}

		public void RemoveByCodeAndSpec(ulong code, string s1 = null, string s2 = null, string s3 = null) {
			// Only the first row matching the code and the given specifics is targeted.
			var rowToRemove = GetRowsBy(code, s1, s2, s3).FirstOrDefault();
		    XmlReportRows = XmlReportRows.Remove(rowToRemove);
		}

	    public void Remove(IReportRow rowToRemove) {
            // Removal goes by the object returned from RowSource, so it targets the stored row
            // that this wrapper was built over.
            XmlReportRows = XmlReportRows.Remove(rowToRemove.RowSource);
	    }

		IEnumerable<ReportRowXML> GetRowsBy(ulong code, string s1 = null, string s2 = null, string s3 = null) {
			// For example, code 5 with s1 "01" and s2 null matches rows with code 5 whose S1 is
			// "01" or "1", whatever their S2 and S3 hold.
			return XmlReportRows
				.Where((r) => r.Code == code
								&& (s1.IsNull() || CompareSpecifics(r.S1, s1))
								&& (s2.IsNull() || CompareSpecifics(r.S2, s2))
								&& (s3.IsNull() || CompareSpecifics(r.S3, s3)));
		}

		/// <summary>
		/// Equal strings, including two nulls, match. Otherwise both must parse as long to the same
		/// number, so "007" matches "7", while "x" matches only "x".
		/// </summary>
		bool CompareSpecifics(string s1, string s2) {
			if(s1 == s2) return true;

			long s1Long;
			var s1IsLong = long.TryParse(s1, out s1Long);
			long s2Long;
			var s2IsLong = long.TryParse(s2, out s2Long);

			return s1IsLong && s2IsLong && s1Long == s2Long;
		}

		public IEnumerable<IReportRow> AllRowsBy(ulong code, string s1 = null, string s2 = null, string s3 = null) {
			// Unlike the indexer, this returns every matching row, in array order.
			return GetRowsBy(code, s1, s2, s3).Select(r => new ReportRow(r)).Cast<IReportRow>();
		}
	}
}
