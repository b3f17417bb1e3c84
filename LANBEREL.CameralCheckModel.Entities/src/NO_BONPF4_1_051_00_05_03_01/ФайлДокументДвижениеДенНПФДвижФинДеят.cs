using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументДвижениеДенНПФДвижФинДеят
    {
        private ФайлДокументДвижениеДенНПФДвижФинДеятПриход приходField;

        private ФайлДокументДвижениеДенНПФДвижФинДеятРасход расходField;

        private ДанПок4_56 чистСрField;

        public ФайлДокументДвижениеДенНПФДвижФинДеят()
        {
            this.чистСрField = new ДанПок4_56();
            this.расходField = new ФайлДокументДвижениеДенНПФДвижФинДеятРасход();
            this.приходField = new ФайлДокументДвижениеДенНПФДвижФинДеятПриход();
        }

        public ФайлДокументДвижениеДенНПФДвижФинДеятПриход Приход
        {
            get
            {
                return this.приходField;
            }
            set
            {
                this.приходField = value;
            }
        }

        public ФайлДокументДвижениеДенНПФДвижФинДеятРасход Расход
        {
            get
            {
                return this.расходField;
            }
            set
            {
                this.расходField = value;
            }
        }

        public ДанПок4_56 ЧистСр
        {
            get
            {
                return this.чистСрField;
            }
            set
            {
                this.чистСрField = value;
            }
        }
    }
}
