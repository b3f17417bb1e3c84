namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO2_1_041_00_05_04_01
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументПрибУбСтрСправочно
    {

        private ОтчПрдТип перИмущНеВклField;

        private ОтчПрдТип прочОперНеВклField;

        private ОтчПрдТип совокупФинРезField;

        private ОтчПрдТип2 базПрибылАкцField;

        private ОтчПрдТип2 разводПрибылАкцField;

        public ФайлДокументПрибУбСтрСправочно()
        {
            this.разводПрибылАкцField = new ОтчПрдТип2();
            this.базПрибылАкцField = new ОтчПрдТип2();
            this.совокупФинРезField = new ОтчПрдТип();
            this.прочОперНеВклField = new ОтчПрдТип();
            this.перИмущНеВклField = new ОтчПрдТип();
        }

        /// <remarks/>
        public ОтчПрдТип ПерИмущНеВкл
        {
            get
            {
                return this.перИмущНеВклField;
            }
            set
            {
                this.перИмущНеВклField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ПрочОперНеВкл
        {
            get
            {
                return this.прочОперНеВклField;
            }
            set
            {
                this.прочОперНеВклField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип СовокупФинРез
        {
            get
            {
                return this.совокупФинРезField;
            }
            set
            {
                this.совокупФинРезField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип2 БазПрибылАкц
        {
            get
            {
                return this.базПрибылАкцField;
            }
            set
            {
                this.базПрибылАкцField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип2 РазводПрибылАкц
        {
            get
            {
                return this.разводПрибылАкцField;
            }
            set
            {
                this.разводПрибылАкцField = value;
            }
        }
    }

}
