using System;
using System.Xml.Serialization;

namespace LANBEREL.CalviNia.FormInfrastructure.XmlRepresentation.FORM1_1_01_10_2018
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class row {

        private string excel_cell_top_1Field;

        private string excel_cell_top_2Field;

        private int excel_cell_top_3Field;

        private string excel_cell_table_01Field;

        private string excel_cell_table_02Field;

        private string excel_cell_table_03Field;

        private string excel_cell_table_04Field;

        private int excel_cell_table_05Field;

        private int excel_cell_table_06Field;

        private int excel_cell_table_07Field;

        private int excel_cell_table_08Field;

        private int excel_cell_table_09Field;

        private int excel_cell_table_10Field;

        private int excel_cell_table_11Field;

        private int excel_cell_table_12Field;

        private int excel_cell_table_13Field;

        private int excel_cell_table_14Field;

        private int excel_cell_table_15Field;

        private int excel_cell_table_16Field;

        private int excel_cell_table_17Field;

        private string excel_cell_footer_1Field;

        private string excel_cell_footer_2Field;

        /// <remarks/>
        public string excel_cell_top_1 {
            get {
                return this.excel_cell_top_1Field;
            }
            set {
                this.excel_cell_top_1Field = value;
            }
        }

        /// <remarks/>
        public string excel_cell_top_2 {
            get {
                return this.excel_cell_top_2Field;
            }
            set {
                this.excel_cell_top_2Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_top_3 {
            get {
                return this.excel_cell_top_3Field;
            }
            set {
                this.excel_cell_top_3Field = value;
            }
        }

        /// <remarks/>
        public string excel_cell_table_01 {
            get {
                return this.excel_cell_table_01Field;
            }
            set {
                this.excel_cell_table_01Field = value;
            }
        }

        /// <remarks/>
        public string excel_cell_table_02 {
            get {
                return this.excel_cell_table_02Field;
            }
            set {
                this.excel_cell_table_02Field = value;
            }
        }

        /// <remarks/>
        public string excel_cell_table_03 {
            get {
                return this.excel_cell_table_03Field;
            }
            set {
                this.excel_cell_table_03Field = value;
            }
        }

        /// <remarks/>
        public string excel_cell_table_04 {
            get {
                return this.excel_cell_table_04Field;
            }
            set {
                this.excel_cell_table_04Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_05 {
            get {
                return this.excel_cell_table_05Field;
            }
            set {
                this.excel_cell_table_05Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_06 {
            get {
                return this.excel_cell_table_06Field;
            }
            set {
                this.excel_cell_table_06Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_07 {
            get {
                return this.excel_cell_table_07Field;
            }
            set {
                this.excel_cell_table_07Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_08 {
            get {
                return this.excel_cell_table_08Field;
            }
            set {
                this.excel_cell_table_08Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_09 {
            get {
                return this.excel_cell_table_09Field;
            }
            set {
                this.excel_cell_table_09Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_10 {
            get {
                return this.excel_cell_table_10Field;
            }
            set {
                this.excel_cell_table_10Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_11 {
            get {
                return this.excel_cell_table_11Field;
            }
            set {
                this.excel_cell_table_11Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_12 {
            get {
                return this.excel_cell_table_12Field;
            }
            set {
                this.excel_cell_table_12Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_13 {
            get {
                return this.excel_cell_table_13Field;
            }
            set {
                this.excel_cell_table_13Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_14 {
            get {
                return this.excel_cell_table_14Field;
            }
            set {
                this.excel_cell_table_14Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_15 {
            get {
                return this.excel_cell_table_15Field;
            }
            set {
                this.excel_cell_table_15Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_16 {
            get {
                return this.excel_cell_table_16Field;
            }
            set {
                this.excel_cell_table_16Field = value;
            }
        }

        /// <remarks/>
        public int excel_cell_table_17 {
            get {
                return this.excel_cell_table_17Field;
            }
            set {
                this.excel_cell_table_17Field = value;
            }
        }

        /// <remarks/>
        public string excel_cell_footer_1 {
            get {
                return this.excel_cell_footer_1Field;
            }
            set {
                this.excel_cell_footer_1Field = value;
            }
        }

        /// <remarks/>
        public string excel_cell_footer_2 {
            get {
                return this.excel_cell_footer_2Field;
            }
            set {
                this.excel_cell_footer_2Field = value;
            }
        }
    }
}
