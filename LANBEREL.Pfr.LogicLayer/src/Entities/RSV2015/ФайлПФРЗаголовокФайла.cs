using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using LANBEREL.Pfr.LogicLayer.Entities.RSV;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2015 {
	/// <remarks/>
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class ФайлПФРЗаголовокФайла {

		private ФайлПФРЗаголовокФайлаВерсияФормата версияФорматаField;

		private ФайлПФРЗаголовокФайлаТипФайла типФайлаField;

		private ТипПрограммаПодготовкиДанных программаПодготовкиДанныхField;

		private ФайлПФРЗаголовокФайлаИсточникДанных источникДанныхField;

		private bool версияФорматаFieldSpecified;

		private bool типФайлаFieldSpecified;

		private bool программаПодготовкиДанныхFieldSpecified;

		private bool источникДанныхFieldSpecified;

		/// <remarks/>
		public ФайлПФРЗаголовокФайлаВерсияФормата ВерсияФормата {
			get {
				return версияФорматаField;
			}
			set {
				версияФорматаField = value;
			}
		}

		/// <remarks/>
		public ФайлПФРЗаголовокФайлаТипФайла ТипФайла {
			get {
				return типФайлаField;
			}
			set {
				типФайлаField = value;
			}
		}

		/// <remarks/>
		public ТипПрограммаПодготовкиДанных ПрограммаПодготовкиДанных {
			get {
				return программаПодготовкиДанныхField;
			}
			set {
				программаПодготовкиДанныхField = value;
			}
		}

		/// <remarks/>
		public ФайлПФРЗаголовокФайлаИсточникДанных ИсточникДанных {
			get {
				return источникДанныхField;
			}
			set {
				источникДанныхField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool ВерсияФорматаSpecified {
			get {
				return версияФорматаFieldSpecified;
			}
			set {
				версияФорматаFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool ТипФайлаSpecified {
			get {
				return типФайлаFieldSpecified;
			}
			set {
				типФайлаFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool ПрограммаПодготовкиДанныхSpecified {
			get {
				return программаПодготовкиДанныхFieldSpecified;
			}
			set {
				программаПодготовкиДанныхFieldSpecified = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool ИсточникДанныхSpecified {
			get {
				return источникДанныхFieldSpecified;
			}
			set {
				источникДанныхFieldSpecified = value;
			}
		}
	}
}
