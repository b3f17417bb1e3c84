/*
 * Presents an array of ReportTitleItemXML as title items keyed by name, wrapping the stored object
 * in a new ReportTitleItem on each access. Setting an unknown name creates the item with an empty
 * value and appends it, while AddTitleItem appends without checking names. HasChanges is true when
 * any stored item reports changes, and false for an empty array.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using System.ComponentModel;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport {
	public class ReportTitle: IReportTitle, INotifyPropertyChanged {
		private ReportTitleItemXML[] _reportTitleItemsXML;

		public ReportTitle(ReportTitleItemXML[] reportTitleItemsXML) {
			this._reportTitleItemsXML = reportTitleItemsXML;    
		}

		public IReportTitleItem this[string name] {
			get {
				// Names are compared with the string equality operator, which is ordinal and
				// case-sensitive, so "Year" does not find "year"; without a match null is
				// returned.
				var reportTitleItemXML = _reportTitleItemsXML.FirstOrDefault(i => i.Name == name);

                if (reportTitleItemXML.IsNull()) 
                    return null;

				return new ReportTitleItem(reportTitleItemXML);
			}
			set {
				var reportTitleItemXML = _reportTitleItemsXML.FirstOrDefault(i => i.Name == name);
                if (reportTitleItemXML.IsNull()) {
					reportTitleItemXML = new ReportTitleItemXML { Name = name, Value = string.Empty };
					_reportTitleItemsXML = _reportTitleItemsXML.Add(reportTitleItemXML);
				}

				// Only the value is copied from the assigned item; its name is ignored.
				reportTitleItemXML.Value = value.Value;
				OnPropertyChanged("ReportTitle");
			}
		}

		public bool HasChanges {
		  get {
		    return _reportTitleItemsXML.Any(i => i.HasChanges);
		  }
		}
		public IEnumerator<IReportTitleItem> GetEnumerator() {
			return _reportTitleItemsXML.Select((i) => new ReportTitleItem(i)).Cast<IReportTitleItem>().GetEnumerator();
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

		public void AddTitleItem(string name, string value) {
			var newreportRowXML = new ReportTitleItemXML {
				Name = name,
				Value = value
			};

			// A repeated name is added as a second item, and the indexer then sees only the first.
			_reportTitleItemsXML = _reportTitleItemsXML.Add(newreportRowXML);
		}

		public void RemoveByName(string name) {
			// Only the first item with this name is targeted.
			var itemToRemove = _reportTitleItemsXML.FirstOrDefault(i => i.Name == name);
			_reportTitleItemsXML = _reportTitleItemsXML.Remove(itemToRemove);
		}
	}
}
