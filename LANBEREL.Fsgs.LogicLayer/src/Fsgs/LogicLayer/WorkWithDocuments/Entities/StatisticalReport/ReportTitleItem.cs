/*
 * Wraps one ReportTitleItemXML, forwarding name and value reads and writes to it and raising
 * PropertyChanged after each set. HasChanges comes from the wrapped object.
 */
using System.ComponentModel;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport {
	public class ReportTitleItem : IReportTitleItem, INotifyPropertyChanged {
		private ReportTitleItemXML _reportTitleItemXML;

		public ReportTitleItem(ReportTitleItemXML reportTitleItemXML) {
			this._reportTitleItemXML = reportTitleItemXML;    
		}

		public string Name {
			get { return _reportTitleItemXML.Name; }
			set {
				// Renaming here changes the stored item, so ReportTitle lookups by the old name no
				// longer find it.
				_reportTitleItemXML.Name = value;
				OnPropertyChanged("Name");
			}
		}

		public string Value {
			get { return _reportTitleItemXML.Value; }
			set {
				_reportTitleItemXML.Value = value;
				OnPropertyChanged("Value");
			}
		}

		public bool HasChanges {
		  get {
		    return _reportTitleItemXML.HasChanges;
		  }
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
